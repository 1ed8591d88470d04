/*
 * Answers two board-wide questions by scanning the 25 cell values from GameData through a
 * published singleton. One check reports whether any cell still takes a block. The other reports
 * whether there is no room for a two-cell piece, meaning no pair of orthogonally adjacent empty
 * cells.
 */
using UnityEngine;

public class CheckGameOver : MonoBehaviour
{
    private static CheckGameOver inst;

	// Use this for initialization
	void Awake ()
    {
        inst = this;
	}

    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public static CheckGameOver GetInst()
    {
        return inst;
    }

    public bool IsGameOver()
    {
        // Returns false at the first cell that is 0 or at least 50. The result is true only when
        // every cell holds some other value.
        for (int i = 0; i < 25; ++i)
        {
            if (GameData.GetInst().GetData(i) == 0)
            {
                return false;
            }
            // 돌은 항상 들어갈수 지워지기 때문에 false를 리턴
            if (GameData.GetInst().GetData(i) >= 50)
            {
                return false;
            }
        }
        return true;
    }

    public bool IsOnlyOneBlock()
    {
        for (int y = 0; y < 5; ++y)
        {
            // x stops at 3 so that x + 1 stays inside the same row. The column pass below does the
            // same with y.
            for (int x = 0; x < 4; ++x)
            {
                int a = GameData.GetInst().GetData(x + y * 5);
                int b = GameData.GetInst().GetData(x + 1 + y * 5);

                if (a == 0 && b == 0)
                {
                    return false;
                }
            }
        }

        for (int x = 0; x < 5; ++x)
        {
            for (int y = 0; y < 4; ++y)
            {
                int a = GameData.GetInst().GetData(x + y * 5);
                int b = GameData.GetInst().GetData(x + (y + 1) * 5);

                if (a == 0 && b == 0)
                {
                    return false;
                }
            }
        }

        // A full board, or one whose empty cells are all isolated, reaches this point.
        return true;
    }
}
