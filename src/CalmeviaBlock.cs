/*
 * Singleton view of the 5x5 board: Start collects the 25 cells from children named by row then
 * column, stores each at column + row * 5 and gives it its coordinates, and the other methods
 * forward to the block at that index. Reset clears every cell and then GameData's data, score and
 * prices.
 */
using UnityEngine;

public class CalmeviaBlock : MonoBehaviour {
    private static CalmeviaBlock inst;
	private GameObject[] blockList = new GameObject[25];

    void Awake()
    {
        inst = this;
    }
	
	void Start () {
        for (int row = 0; row < 5; row++)
        {
            for (int column = 0; column < 5; column++)
            {
                blockList[column + row * 5] = transform.Find(row.ToString()).Find(column.ToString()).gameObject;
                blockList[column + row * 5].GetComponent<block>().SetIndex(column, row);
            }
        }
    }
	
	void Update () {
	}

    public static CalmeviaBlock GetInst()
    {
        return inst;
    }

    /// <summary>
    /// x and y are expected in 0..4; only the flat index is used, so (5, 0) would reach cell (0,
    /// 1).
    /// </summary>
    public int GetData(int x, int y)
    {
        return blockList[x + y * 5].GetComponent<block>().GetData();
    }

    public void SetData(int x, int y, int dataIndex)
    {
        blockList[x + y * 5].GetComponent<block>().SetData(dataIndex);
    }

    /// <summary>
    /// Flat-index form: i = 13 gives x 3, y 2.
    /// </summary>
    public void SetData(int i, int dataIndex)
    {
        SetData(i % 5, i / 5, dataIndex);
    }

    public void SetTemp(int x, int y)
    {
        blockList[x + y * 5].GetComponent<block>().SetTemp();
    }

    public bool IsTemp(int x, int y)
    {
        return blockList[x + y * 5].GetComponent<block>().IsTemp();
    }

    public void ResetTemp(int x, int y)
    {
        blockList[x + y * 5].GetComponent<block>().ResetTemp();
    }

    public void Reset()
    {
        // ResetData runs first because ResetTemp only acts on cells whose data is empty.
        for (int i = 0; i < 25; i++)
        {
            blockList[i].GetComponent<block>().ResetData();
            blockList[i].GetComponent<block>().ResetTemp();
        }

        GameData.GetInst().ResetData();
        GameData.GetInst().ResetMaxData();
        GameData.GetInst().ResetPoint();
        GameData.GetInst().ResetScore();
        GameData.GetInst().ResetDeletePrice();
        GameData.GetInst().ResetBoompPrice();
    }
}
