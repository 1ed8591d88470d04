/*
 * Holds per-cell scratch state for a 5x5 board: two flag arrays, a level and an ENear value per
 * cell, one dropped cell with its data, and a merge level. Cells are flat indices x + y * 5, and
 * every accessor has both an (x, y) and a flat-index overload over the same arrays. Awake
 * publishes the instance through GetInst and clears everything. MakeLevelUp reads and writes the
 * dropped cell's value in GameData, so SetDropIndex must be called before it.
 */
using UnityEngine;

// 0, 1, 2, 3, 4
// 5, 6, 7, 8, 9
//10,11,12,13,14
//15,16,17,18,19
//20,21,22,23,24

public class CheckData1 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so GetInst returns null until that has run. If several instances exist, the
    /// last one to wake is the one returned.
    /// </summary>
    private static CheckData1 inst;
    private bool[] check = new bool[25];
    private bool[] _checked = new bool[25];
    private int[] level = new int[25];
    private ENear[] near = new ENear[25];

    /// <summary>
    /// A value of -1 means no cell is dropped; ResetCheck restores it and MakeLevelUp does nothing
    /// while it is negative.
    /// </summary>
    private int dropIndex = -1;
    private int dropData = -1;

    private int nowMergeLevel;

	// Use this for initialization
	void Awake ()
    {
        inst = this;
        ResetCheck();
    }

    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public static CheckData1 GetInst()
    {
        return inst;
    }

    public void ResetCheck()
    {
        for (int i = 0; i < 25; ++i)
        {
            check[i] = false;
            _checked[i] = false;
            level[i] = -1;
            near[i] = ENear.None;
        }
        dropIndex = -1;
        dropData = -1;
    }

    public void SetCheck(int x, int y)
    {
        // There is no range check. x must stay in 0..4, or the index slides into the next row: (5,
        // 0) is the same cell as (0, 1).
        check[x + y * 5] = true;
    }

    public bool GetCheck(int x, int y)
    {
        return check[x + y * 5];
    }

    public void SetCheck(int i)
    {
        check[i] = true;
    }

    public bool GetCheck(int i)
    {
        return check[i];
    }

    public void SetChecked(int x, int y)
    {
        _checked[x + y * 5] = true;
    }

    public bool GetChecked(int x, int y)
    {
        return _checked[x + y * 5];
    }

    public void SetChecked(int i)
    {
        _checked[i] = true;
    }

    public bool GetChecked(int i)
    {
        return _checked[i];
    }

    public void SetDropIndex(int index)
    {
        dropIndex = index;
    }

    public int GetDropIndex()
    {
        return dropIndex;
    }

    public int GetDropIndexX()
    {
        // For dropIndex 13 this gives column 3 and row 2. While dropIndex is -1 it gives -1 and 0.
        return dropIndex % 5;
    }

    public int GetDropIndexY()
    {
        return dropIndex / 5;
    }

    public Vector3 GetDropPosition()
    {
        int x = dropIndex % 5;
        int y = dropIndex / 5;
        float posX = 0.0f, posY = 0.0f, posZ = 180.0f;

        // Columns 0..4 map to -35..35 in steps of 17.5, and rows map the same way. Cell 13 gives
        // (17.5, 0, 180). Any value outside 0..3, including -1, falls into the 35 branch.
        if (x == 0)
            posX = -35.0f;
        else if (x == 1)
            posX = -17.5f;
        else if (x == 2)
            posX = 0.0f;
        else if (x == 3)
            posX = 17.5f;
        else
            posX = 35.0f;

        if (y == 0)
            posY = -35.0f;
        else if (y == 1)
            posY = -17.5f;
        else if (y == 2)
            posY = 0.0f;
        else if (y == 3)
            posY = 17.5f;
        else
            posY = 35.0f;

        return new Vector3(posX, posY, posZ);
    }

    public void SetDropData(int data)
    {
        dropData = data;
    }

    public int GetDropData()
    {
        return dropData;
    }

    public void SetLevel(int x, int y, int _level)
    {
        level[x + y * 5] = _level;
    }

    public void SetLevel(int i, int _level)
    {
        level[i] = _level;
    }

    public int GetLevel(int x, int y)
    {
        return level[x + y * 5];
    }

    public int GetLevel(int i)
    {
        return level[i];
    }

    public void SetNear(int x, int y, ENear _near)
    {
        near[x + y * 5] = _near;
    }

    public void SetNear(int i, ENear _near)
    {
        near[i] = _near;
    }

    public ENear GetNear(int x, int y)
    {
        return near[x + y * 5];
    }

    public ENear GetNear(int i)
    {
        return near[i];
    }

    public void SetNowMergeLevel(int level)
    {
        nowMergeLevel = level;
    }

    public int GetNowMergeLevel()
    {
        return nowMergeLevel;
    }

    /// <summary>
    /// Raises the dropped cell one step. A value of 7 or 8 clears the cell in both GameData and
    /// CalmeviaBlock and sets off an explosion instead, returning before the max value is touched.
    /// </summary>
    public void MakeLevelUp()
    {
        if (dropIndex < 0)
        {
            return;
        }

        // Values of 50 or more are reduced by 50 first. A stored 53 is rewritten as 4, so the +50
        // marker is not kept after a level-up.
        int index = GameData.GetInst().GetData(dropIndex);
        if (index >= 50)
        {
            index -= 50;
        }

        // boomp
        if (index == 8)
        {
            GameData.GetInst().SetData(dropIndex, 0);
            CalmeviaBlock.GetInst().SetData(dropIndex, 0);
            Boomp1.GetInst().SetAction(dropIndex);
            SoundManager.GetInst().PlayBoom();
            GameState.SetState(EGameState.ComPlay_Boomp);
            return;
        }

        if (index == 7)
        {
            GameData.GetInst().SetData(dropIndex, 0);
            CalmeviaBlock.GetInst().SetData(dropIndex, 0);
            Boomp1.GetInst().SetAction(dropIndex);
            SoundManager.GetInst().PlayBoom();
            GameState.SetState(EGameState.ComPlay_Boomp);
            return;
        }

        GameData.GetInst().SetData(dropIndex, index + 1);

        // The max is raised whenever the new value reaches or passes it. For example, a current
        // max of 4 with a new value of 4 rewrites it to 4.
        if (index + 1 >= GameData.GetInst().GetMaxData())
        {
            GameData.GetInst().SetMaxData(index + 1);
        }
    }
}
