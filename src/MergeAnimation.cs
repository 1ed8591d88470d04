using UnityEngine;

/// <summary>
/// Plays the merge that CheckComplete found: the tiles of the farthest level slide one cell toward
/// the neighbour they were reached from, level by level, into the drop cell, which then rises.
/// </summary>
public class MergeAnimation : MonoBehaviour
{
    private static MergeAnimation inst;
    public GameObject e_color;
    public GameObject twoBlockAnimation;

    // One tile per merging cell, at index x + y * 5.
    private e_color[] tileList = new e_color[25];
    private bool enable = false;
    private bool setOff = false;
    private int checkNo;
    private int nowLevel;

    void Awake()
    {
        inst = this;
    }

    public static MergeAnimation GetInst()
    {
        return inst;
    }

    void Update()
    {
        if (!enable)
        {
            return;
        }

        bool arrived = true;
        for (int i = 0; i < 25; i++)
        {
            if (tileList[i] == null || tileList[i].GetLevel() != nowLevel)
            {
                continue;
            }

            if (setOff)
            {
                MakeTwoBlockAnimation(i);
            }

            if (!tileList[i].Move())
            {
                arrived = false;
            }
        }
        setOff = false;

        if (!arrived)
        {
            return;
        }

        // The level has arrived: its tiles go and the next level down sets off.
        for (int i = 0; i < 25; i++)
        {
            if (tileList[i] != null && tileList[i].GetLevel() == nowLevel)
            {
                Destroy(tileList[i].gameObject);
                tileList[i] = null;
            }
        }
        nowLevel--;
        setOff = true;

        if (nowLevel > 0)
        {
            return;
        }

        // After level 1 the drop cell's own tile goes and the cell rises.
        int dropIndex;
        if (checkNo == 1)
        {
            dropIndex = CheckData1.GetInst().GetDropIndex();
            CheckData1.GetInst().MakeLevelUp();
        }
        else
        {
            dropIndex = CheckData2.GetInst().GetDropIndex();
            CheckData2.GetInst().MakeLevelUp();
        }
        Destroy(tileList[dropIndex].gameObject);
        tileList[dropIndex] = null;
        enable = false;
        CalmeviaBlock.GetInst().SetData(dropIndex, GameData.GetInst().GetData(dropIndex));

        // A blast of 7s hands play back itself.
        if (GameState.GetState() == EGameState.ComPlay_AnimationMerge)
        {
            CheckComplete.GetInst().SetCheck();
        }
    }

    public void SetEnable()
    {
        enable = true;
        setOff = true;
    }

    public void FirstSetting1()
    {
        checkNo = 1;
        for (int i = 0; i < 25; i++)
        {
            if (CheckData1.GetInst().GetCheck(i))
            {
                MakeTile(i, CheckData1.GetInst().GetNear(i), CheckData1.GetInst().GetLevel(i));
            }
        }
        nowLevel = CheckData1.GetInst().GetNowMergeLevel();
    }

    public void FirstSetting2()
    {
        checkNo = 2;
        for (int i = 0; i < 25; i++)
        {
            if (CheckData2.GetInst().GetCheck(i))
            {
                MakeTile(i, CheckData2.GetInst().GetNear(i), CheckData2.GetInst().GetLevel(i));
            }
        }
        nowLevel = CheckData2.GetInst().GetNowMergeLevel();
    }

    /// <summary>
    /// While it merges the cell holds value + 50, which the board shows empty.
    /// </summary>
    private void MakeTile(int i, ENear near, int level)
    {
        int data = GameData.GetInst().GetData(i);
        tileList[i] = Instantiate(e_color).GetComponent<e_color>();
        tileList[i].SetColor(data);
        tileList[i].SetPosition(i);
        tileList[i].SetNear(near);
        tileList[i].SetLevel(level);
        tileList[i].SetTargetPosition();

        GameData.GetInst().SetData(i, data + 50);
        CalmeviaBlock.GetInst().SetData(i, data + 50);
    }

    private void MakeTwoBlockAnimation(int i)
    {
        int target = i;
        switch (tileList[i].GetNear())
        {
            case ENear.Left: target = i + 1; break;
            case ENear.Right: target = i - 1; break;
            case ENear.Top: target = i - 5; break;
            case ENear.Bottom: target = i + 5; break;
        }

        TwoBlockAnimation ani = Instantiate(twoBlockAnimation).GetComponent<TwoBlockAnimation>();
        ani.SetPosition(tileList[i].GetPosition(), new Vector3(-35.0f + 17.5f * (target % 5), -35.0f + 17.5f * (target / 5), 180.0f));
        ani.SetRotation(tileList[i].GetNear());
        ani.SetColor(GameData.GetInst().GetData(i) - 50);
        ani.SetFadeIn(true);
        ani.SetPlay();
    }
}
