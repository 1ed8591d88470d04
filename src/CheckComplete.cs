/*
 * Resolves matches on a 5x5 board after a new block is placed, with cell index x + y * 5.
 * SettingDataByNewBlock copies the block's numbered pieces into GameData and CalmeviaBlock and
 * records up to two drop points, one in CheckData1 and one in CheckData2. SetCheck then processes
 * the pieces in order through checkNo: each SetCheckN clears cells of 50 or more, marks the
 * same-valued group connected to its drop point, and scores the group if it has at least three
 * cells. A scored group switches GameState to ComPlay_AnimationMerge and hands off to
 * MergeAnimation. Otherwise control passes to the second piece or back to the player, or ends the
 * game.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms.GameCenter;

public class CheckComplete : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so GetInst returns the instance that awoke most recently.
    /// </summary>
    private static CheckComplete inst;
    private bool check;
    /// <summary>
    /// Selects which drop point SetCheck handles next: 1 for CheckData1, any other value for
    /// CheckData2.
    /// </summary>
    private int checkNo = 1;

    void Awake()
    {
        inst = this;
    }

    void Start()
    {
        // Clears board, maximum and score data in GameData when this object starts.
        GameData.GetInst().ResetData();
        GameData.GetInst().ResetMaxData();
        GameData.GetInst().ResetScore();
    }

    void Update()
    {

    }

    public static CheckComplete GetInst() { return inst; }

    /// <summary>
    /// Walks every piece of the new block and skips non-numbered ones. The first numbered piece
    /// sets CheckData1's drop index and value, and every later one writes CheckData2. With three
    /// numbered pieces, the third overwrites the second's drop point.
    /// </summary>
    public void SettingDataByNewBlock()
    {
        int count = GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().GetBlockCount();
        int setCount = 0;
        for (int i = 0; i < count; i++)
        {
            if (GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().IsNumber(i))
            {
                int x = GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().GetXIndex(i);
                int y = GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().GetYIndex(i);
                int data = GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().GetDataIndex(i);
                CalmeviaBlock.GetInst().SetData(x, y, data);
                GameData.GetInst().SetData(x, y, data);


                if (setCount == 0)
                {
                    // Flattens the cell to a board index, so x = 3, y = 1 gives 8.
                    CheckData1.GetInst().SetDropIndex(x + y * 5);
                    CheckData1.GetInst().SetDropData(data);
                }
                else
                {
                    CheckData2.GetInst().SetDropIndex(x + y * 5);
                    CheckData2.GetInst().SetDropData(data);
                }
                setCount++;
            }
        }

        // Restarts the sequence so the next SetCheck begins with the first drop point.
        checkNo = 1;
    }

    public void SetCheck()
    {
        // Only checkNo 1 starts at SetCheck1; any other value goes straight to SetCheck2.
        if (checkNo == 1) SetCheck1();
        else SetCheck2();
        
    }

    public int GetCheckNo() { return checkNo; }

    /// <summary>
    /// Sets the state to ComPlay_CheckComplite before comparing, so the state only reads
    /// ComPlay_AnimationMerge afterwards if CheckCompare1 scored a group in this pass.
    /// </summary>
    public void SetCheck1()
    {
        check = true;
        GameState.SetState(EGameState.ComPlay_CheckComplite);

        //최대 데이터 이상인것들
        for(int i=0;i<25;i++)
        {
            if(GameData.GetInst().GetData(i) >= 50)
            {
                GameData.GetInst().SetData(i, 0);
                CalmeviaBlock.GetInst().SetData(i, 0);
            }
        }

        // A negative drop index means no first drop point, and nothing is compared for it.
        int index1 = CheckData1.GetInst().GetDropIndex();

        //double check
        if (index1 >= 0)
        {
            int data1 = GameData.GetInst().GetData(index1);
            // An empty or just-cleared cell (0) is not matched. Otherwise the marks are reset so
            // only the drop cell is seeded before the group search.
            if (data1 != 0)
            {
                CheckData1.GetInst().ResetCheck();
                CheckData1.GetInst().SetCheck(index1);
                CheckData1.GetInst().SetDropIndex(index1);
                CheckData1.GetInst().SetDropData(data1);
                CheckCompare1(data1);
            }
        }
        

        if (GameState.GetState() == EGameState.ComPlay_AnimationMerge)
        {
            // Distances must be stored before the near pass so each checked cell carries its merge
            // level.
            NearLevelCalc1();

            int nearX1 = CheckData1.GetInst().GetDropIndexX();
            int nearY1 = CheckData1.GetInst().GetDropIndexY();
            
            if (nearX1 >= 0 && nearY1 >= 0)
            {
                int _data1 = GameData.GetInst().GetData(nearX1 + nearY1 * 5);
                // The near pass starts at the cell CheckData1 reports and flood-fills with that
                // cell's current value.
                CheckNearValue1(nearX1, nearY1, _data1, ENear.Centor);
            }
            

            MergeAnimation.GetInst().SetEnable();
            MergeAnimation.GetInst().FirstSetting1();
        }
        else
        {
            // With no merge from the first piece, the second drop point is checked immediately in
            // the same call.
            checkNo = 2;
            SetCheck2();
        }
    }

    /// <summary>
    /// Mirrors SetCheck1 for CheckData2, but it is also the final step: without a merge, it settles
    /// the round.
    /// </summary>
    public void SetCheck2()
    {
        check = true;
        GameState.SetState(EGameState.ComPlay_CheckComplite);

        //최대 데이터 이상인것들
        for (int i = 0; i < 25; i++)
        {
            if (GameData.GetInst().GetData(i) >= 50)
            {
                GameData.GetInst().SetData(i, 0);
                CalmeviaBlock.GetInst().SetData(i, 0);
            }
        }

        int index2 = CheckData2.GetInst().GetDropIndex();

        //double check
        if (index2 >= 0)
        {
            int data2 = GameData.GetInst().GetData(index2);
            if (data2 != 0)
            {
                CheckData2.GetInst().ResetCheck();
                CheckData2.GetInst().SetCheck(index2);
                CheckData2.GetInst().SetDropIndex(index2);
                CheckData2.GetInst().SetDropData(data2);
                CheckCompare2(data2);
            }
        }


        if (GameState.GetState() == EGameState.ComPlay_AnimationMerge)
        {
            NearLevelCalc2();

            int nearX2 = CheckData2.GetInst().GetDropIndexX();
            int nearY2 = CheckData2.GetInst().GetDropIndexY();

            if (nearX2 >= 0 && nearY2 >= 0)
            {
                int _data2 = GameData.GetInst().GetData(nearX2 + nearY2 * 5);
                CheckNearValue2(nearX2, nearY2, _data2, ENear.Centor);
            }


            MergeAnimation.GetInst().SetEnable();
            MergeAnimation.GetInst().FirstSetting2();
        }
        else
        {
            
            // Reached when no group formed. It settles the score, resets the point, then either
            // ends the game, with diamonds and the game-over sound, or returns control to the
            // player.
            GameData.GetInst().SettingScore();
            GameData.GetInst().ResetPoint();
            if (CheckGameOver.GetInst().IsGameOver())
            {
                GameData.GetInst().SettingDiamond();
                SoundManager.GetInst().PlayGameOver();
                GameState.SetState(EGameState.Home_GameOver);
                return;
            }
            GameState.SetState(EGameState.UserPlay);
            
        }
    }

    /// <summary>
    /// Handles both drop points in one pass. If either forms a group, it computes both levels and
    /// near maps and enables MergeAnimation without calling FirstSetting1 or FirstSetting2. Its
    /// game-over branch plays no sound.
    /// </summary>
    public void SetCheckOld_Disable()
    {
        check = true;
        GameState.SetState(EGameState.ComPlay_CheckComplite);
        
        //최대 데이터 이상인것들
        for (int i = 0; i < 25; i++)
        {
            if (GameData.GetInst().GetData(i) >= 50)
            {
                GameData.GetInst().SetData(i, 0);
                CalmeviaBlock.GetInst().SetData(i, 0);
            }
        }

        int index1 = CheckData1.GetInst().GetDropIndex();
        int index2 = CheckData2.GetInst().GetDropIndex();

        //double check
        if (index1 >= 0)
        {
            int data1 = GameData.GetInst().GetData(index1);
            if (data1 != 0)
            {
                CheckData1.GetInst().ResetCheck();
                CheckData1.GetInst().SetCheck(index1);
                CheckData1.GetInst().SetDropIndex(index1);
                CheckData1.GetInst().SetDropData(data1);
                CheckCompare1(data1);
            }
        }
        
        if (index2 >= 0)
        {
            int data2 = GameData.GetInst().GetData(index2);
            if (data2 != 0)
            {
                CheckData2.GetInst().ResetCheck();
                CheckData2.GetInst().SetCheck(index2);
                CheckData2.GetInst().SetDropIndex(index2);
                CheckData2.GetInst().SetDropData(data2);
                CheckCompare2(data2);
            }
        }

        if (GameState.GetState() == EGameState.ComPlay_AnimationMerge)
        {
            NearLevelCalc1();
            NearLevelCalc2();

            int nearX1 = CheckData1.GetInst().GetDropIndexX();
            int nearY1 = CheckData1.GetInst().GetDropIndexY();
            int nearX2 = CheckData2.GetInst().GetDropIndexX();
            int nearY2 = CheckData2.GetInst().GetDropIndexY();


            if (nearX1>=0&&nearY1>=0)
            {
                int _data1 = GameData.GetInst().GetData(nearX1 + nearY1 * 5);
                CheckNearValue1(nearX1, nearY1, _data1, ENear.Centor);
            }

            if(nearX2 >= 0 && nearY2 >= 0)
            {
                int _data2 = GameData.GetInst().GetData(nearX2 + nearY2 * 5);
                CheckNearValue2(nearX2, nearY2, _data2, ENear.Centor);
            }


            MergeAnimation.GetInst().SetEnable();
        }
        else
        {
            
            GameData.GetInst().SettingScore();
            GameData.GetInst().ResetPoint();
            if (CheckGameOver.GetInst().IsGameOver())
            {
                GameData.GetInst().SettingDiamond();
                GameState.SetState(EGameState.Home_GameOver);
                return;
            }
            GameState.SetState(EGameState.UserPlay);
            
        }
    }

    /// <summary>
    /// Recursive flood fill over the 4-connected cells holding _data. It records in CheckData1 the
    /// direction each cell was entered from, with Centor for the start. A cell is skipped when it
    /// is off the board, holds another value, or already has a direction other than None, which
    /// also ends the recursion. Recursion depth is therefore bounded by the 25 cells.
    /// </summary>
    private void CheckNearValue1(int x, int y, int _data, ENear _near)
    {
        if (x < 0 || y < 0) return;
        if (x > 4 || y > 4) return;

        ENear _near1 = CheckData1.GetInst().GetNear(x + y * 5);
        // The value test comes before the direction test. A different-valued cell is never marked,
        // even if it was unvisited.
        if (GameData.GetInst().GetData(x + y * 5) != _data) return;
        if (_near1 != ENear.None) return;

        
        CheckData1.GetInst().SetNear(x + y * 5, _near);

        CheckNearValue1(x + 1, y, _data, ENear.Right);
        CheckNearValue1(x - 1, y, _data, ENear.Left);
        CheckNearValue1(x, y + 1, _data, ENear.Top);
        CheckNearValue1(x, y - 1, _data, ENear.Bottom);
        
    }

    private void CheckNearValue2(int x, int y, int _data, ENear _near)
    {
        if (x < 0 || y < 0) return;
        if (x > 4 || y > 4) return;

        ENear _near2 = CheckData2.GetInst().GetNear(x + y * 5);
        if (GameData.GetInst().GetData(x + y * 5) != _data) return;
        if (_near2 != ENear.None) return;


        CheckData2.GetInst().SetNear(x + y * 5, _near);

        CheckNearValue2(x + 1, y, _data, ENear.Right);
        CheckNearValue2(x - 1, y, _data, ENear.Left);
        CheckNearValue2(x, y + 1, _data, ENear.Top);
        CheckNearValue2(x, y - 1, _data, ENear.Bottom);

    }

    /// <summary>
    /// Grows the group of cells equal to data from the seeded drop cell. Each call finds the first
    /// checked cell not yet expanded, marks it expanded, checks its four neighbours, and recurses.
    /// Once no cell is left to expand, it counts the group. Every call expands one new cell, so at
    /// most 25 nested calls occur before counting.
    /// </summary>
    private void CheckCompare1(int data)
    {
        //최고 레벨
        if(data == 8)
        {
            CheckData1.GetInst().MakeLevelUp();
            return;
        }

        for (int i = 0; i < 25; i++)
        {
            bool _check1 = CheckData1.GetInst().GetCheck(i);
            bool _checked1 = CheckData1.GetInst().GetChecked(i);

            if (_check1 && !_checked1)
            {
                int _x1 = i % 5;
                int _y1 = i / 5;

                CheckData1.GetInst().SetChecked(_x1, _y1);

                CheckAssist1(_x1 + 1, _y1, data);
                CheckAssist1(_x1 - 1, _y1, data);
                CheckAssist1(_x1, _y1 + 1, data);
                CheckAssist1(_x1, _y1 - 1, data);
                
                // The scan restarts from index 0 because neighbours just checked may sit before i.
                CheckCompare1(data);
                return;
            }
        }


        int count1 = 0;
        for (int i = 0; i < 25; i++)
        {
            bool _check1 = CheckData1.GetInst().GetCheck(i);
            if (_check1 == true) count1++;
        }


        // Three or more cells score count times value: three cells of value 4 add 12. Smaller
        // groups have their marks reset and leave the state at ComPlay_CheckComplite, so the
        // caller takes its no-merge branch.
        if (count1 >= 3)
        {
            GameData.GetInst().AddPoint(count1 * data);
            GameData.GetInst().AddPointCount();
            SoundManager.GetInst().PlayComplete();
            GameState.SetState(EGameState.ComPlay_AnimationMerge);
            return;
        }
        else
        {
            CheckData1.GetInst().ResetCheck();
        }

    }

    /// <summary>
    /// Same group search and scoring as CheckCompare1, applied to CheckData2's marks.
    /// </summary>
    private void CheckCompare2(int data)
    {
        //최고 레벨
        if (data == 8)
        {
            CheckData2.GetInst().MakeLevelUp();
            return;
        }

        for (int i = 0; i < 25; i++)
        {
            bool _check2 = CheckData2.GetInst().GetCheck(i);
            bool _checked2 = CheckData2.GetInst().GetChecked(i);

            if (_check2 && !_checked2)
            {
                int _x2 = i % 5;
                int _y2 = i / 5;

                CheckData2.GetInst().SetChecked(_x2, _y2);

                CheckAssist2(_x2 + 1, _y2, data);
                CheckAssist2(_x2 - 1, _y2, data);
                CheckAssist2(_x2, _y2 + 1, data);
                CheckAssist2(_x2, _y2 - 1, data);

                CheckCompare2(data);
                return;
            }
        }


        int count2 = 0;
        for (int i = 0; i < 25; i++)
        {
            bool _check2 = CheckData2.GetInst().GetCheck(i);
            if (_check2 == true) count2++;
        }


        // With count2 of 5 and data of 2, AddPoint receives 10 before the merge state is set.
        if (count2 >= 3)
        {
            GameData.GetInst().AddPoint(count2 * data);
            GameData.GetInst().AddPointCount();
            SoundManager.GetInst().PlayComplete();
            GameState.SetState(EGameState.ComPlay_AnimationMerge);
            return;
        }
        else
        {
            CheckData2.GetInst().ResetCheck();
        }

    }

    /// <summary>
    /// Marks (x, y) in CheckData1 only if it is on the board and holds exactly data. Already-marked
    /// cells are simply marked again.
    /// </summary>
    private void CheckAssist1(int x, int y, int data)
    {
        if (x < 0 || x > 4) return;
        if (y < 0 || y > 4) return;
        if (GameData.GetInst().GetData(x, y) == data)
        {
            CheckData1.GetInst().SetCheck(x, y);
        }
    }

    /// <summary>
    /// CheckData2 counterpart of CheckAssist1, with the same bounds and equality test.
    /// </summary>
    private void CheckAssist2(int x, int y, int data)
    {
        if (x < 0 || x > 4) return;
        if (y < 0 || y > 4) return;
        if (GameData.GetInst().GetData(x, y) == data)
        {
            CheckData2.GetInst().SetCheck(x, y);
        }
    }

    /// <summary>
    /// Gives each checked cell a level equal to its Manhattan distance from the drop cell. The
    /// largest level is stored as the current merge level. For drop index 12, at (2,2), cell 0 at
    /// (0,0) gets level 2 + 2 = 4. A group of only the drop cell yields 0.
    /// </summary>
    private void NearLevelCalc1()
    {
        int maxLevel = 0;
        for (int _index = 0; _index < 25; _index++)
        {
            if (CheckData1.GetInst().GetCheck(_index))
            {
                int _x = _index % 5;
                int _y = _index / 5;

                int dropIndex = CheckData1.GetInst().GetDropIndex();
                int dropX = dropIndex % 5;
                int dropY = dropIndex / 5;

                int level = Mathf.Abs(dropX - _x) + Mathf.Abs(dropY - _y);
                CheckData1.GetInst().SetLevel(_index, level);

                if(level > maxLevel)
                {
                    maxLevel = level;
                }
            }
        }
        CheckData1.GetInst().SetNowMergeLevel(maxLevel);
    }

    /// <summary>
    /// Same distance levels as NearLevelCalc1, computed from CheckData2's marks and drop index.
    /// </summary>
    private void NearLevelCalc2()
    {
        int maxLevel = 0;
        for (int _index = 0; _index < 25; _index++)
        {
            if (CheckData2.GetInst().GetCheck(_index))
            {
                int _x = _index % 5;
                int _y = _index / 5;

                int dropIndex = CheckData2.GetInst().GetDropIndex();
                int dropX = dropIndex % 5;
                int dropY = dropIndex / 5;

                int level = Mathf.Abs(dropX - _x) + Mathf.Abs(dropY - _y);
                CheckData2.GetInst().SetLevel(_index, level);

                if (level > maxLevel)
                {
                    maxLevel = level;
                }
            }
        }
        // Stays 0 when no cell is checked, because maxLevel starts at 0.
        CheckData2.GetInst().SetNowMergeLevel(maxLevel);
    }
}
