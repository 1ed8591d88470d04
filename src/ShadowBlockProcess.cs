/*
 * Each frame, previews where the current piece would land on the 5 by 5 board. It clears the
 * previous temporary marks and checks every number child of the piece. If all of them sit on empty
 * cells, it marks those cells and reports their flat indices through SetPossible; otherwise it
 * calls SetImpossible. The piece compares these reported indices with its own when it is released.
 */
using UnityEngine;

public class ShadowBlockProcess : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Process();
    }

    void Process()
    {
        for (int i = 0; i < 5; ++i)
        {
            for (int j = 0; j < 5; ++j)
            {
                // j is passed as the column and i as the row, matching the x, y order used below.
                if(CalmeviaBlock.GetInst().IsTemp(j, i))
                {
                    CalmeviaBlock.GetInst().ResetTemp(j, i);
                }
            }
        }

        int blockCount = GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().GetBlockCount();
        
        bool possible = true;
        
        for (int i = 0; i < blockCount; ++i)
        {
            if(GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().IsNumber(i))
            {
                int xIndex = GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().GetXIndex(i);
                int yIndex = GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().GetYIndex(i);

                // An index of -1 on either axis makes the piece unplaceable, as does any occupied
                // cell; a piece with no number children leaves possible true.
                if(xIndex == -1 || yIndex == -1)
                {
                    possible = false;
                }else
                {
                    if(CalmeviaBlock.GetInst().GetData(xIndex, yIndex) != 0)
                    {
                        possible = false;
                    }
                }
            }
        }

        if(possible)
        {
            int index1 = -1;
            int index2 = -1;
            int counter = 0;
            
            for (int i = 0; i < blockCount; ++i)
            {
                if(GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().IsNumber(i))
                {
                    int xIndex = GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().GetXIndex(i);
                    int yIndex = GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().GetYIndex(i);
                    CalmeviaBlock.GetInst().SetTemp(xIndex, yIndex);

                    // The flat index is x + y * 5, so cell (2, 3) gives 17. The first number child
                    // fills index1 and each later one overwrites index2, so a one-block piece
                    // leaves index2 at -1.
                    if (counter == 0)
                    {
                        index1 = xIndex + yIndex * 5;
                    }
                    else
                    {
                        index2 = xIndex + yIndex * 5;
                    }
                    ++counter;
                }
            }
            GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetPossible(index1, index2);
        }else
        {
            GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetImpossible();
        }
    }
}
