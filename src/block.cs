/*
 * One board cell: SetData stores a value and picks its sprite, with 1 to 6 showing img[value + 1],
 * 7 showing a three-frame animation that Update advances, and 0 or 51 to 57 showing the empty
 * sprite. A separate temp marker can be shown only while the cell is empty. img must hold at least
 * 11 sprites, since index 10 is the last used.
 */
using UnityEngine;

public class block : MonoBehaviour {
    public Sprite[] img;
    private const int none = 0;
    private const int temp = 1;

    private const int one = 2;
    private const int two = 3;
    private const int three = 4;
    private const int four = 5;
    private const int five = 6;
    private const int six = 7;
    private const int merged_0 = 8;
    private const int merged_1 = 9;
    private const int merged_2 = 10;

    private int xIndex;
    private int yIndex;
    private int dataIndex;

    private int aniIndex;
    private float startTime;
    /// <summary>
    /// Not cleared by SetData, so a cell marked temp and then filled still reports IsTemp until it
    /// is empty again and ResetTemp runs.
    /// </summary>
    private bool istemp = false;

    void Start () {
	
	}
	
	void Update () {
        AnimationMerged();
	}

    public void SetIndex(int x, int y)
    {
        xIndex = x;
        yIndex = y;
    }

    public int GetXIndex()
    {
        return xIndex;
    }

    public int GetYIndex()
    {
        return yIndex;
    }

    public void ResetData()
    {
        SetData(none);
    }

    public void SetData(int _dataIndex)
    {
        dataIndex = _dataIndex;

        // Values without a case, such as 8 or 50, update dataIndex but leave the sprite as it was.
        switch (dataIndex)
        {
            case none:
                {
                    GetComponent<SpriteRenderer>().sprite = img[none];
                }
                break;
            case 1:
                {
                    GetComponent<SpriteRenderer>().sprite = img[one];
                }
                break;
            case 2:
                {
                    GetComponent<SpriteRenderer>().sprite = img[two];
                }
                break;
            case 3:
                {
                    GetComponent<SpriteRenderer>().sprite = img[three];
                }
                break;
            case 4:
                {
                    GetComponent<SpriteRenderer>().sprite = img[four];
                }
                break;
            case 5:
                {
                    GetComponent<SpriteRenderer>().sprite = img[five];
                }
                break;
            case 6:
                {
                    GetComponent<SpriteRenderer>().sprite = img[six];
                }
                break;
            case 7:
                {
                    GetComponent<SpriteRenderer>().sprite = img[merged_0];
                    // Restarts the animation from its first frame and times the next step from
                    // now.
                    aniIndex = 0;
                    startTime = Time.time;
                }
                break;
            case 51:
            case 52:
            case 53:
            case 54:
            case 55:
            case 56:
            case 57:
                GetComponent<SpriteRenderer>().sprite = img[none];
                break;
        }
    }

    public int GetData()
    {
        return dataIndex;
    }

    public bool IsTemp()
    {
        return istemp;
    }

    public void SetTemp()
    {
        // Only empty cells take the marker; filled cells are left as they are.
        if (dataIndex != none)
        {
            return;
        }

        istemp = true;
        GetComponent<SpriteRenderer>().sprite = img[temp];
    }

    public void ResetTemp()
    {
        if (dataIndex != none)
        {
            return;
        }

        istemp = false;
        GetComponent<SpriteRenderer>().sprite = img[none];
    }

    private void AnimationMerged()
    {
        if (dataIndex != 7)
        {
            return;
        }

        // Every 0.2 seconds aniIndex steps 1, 2, 0 and the sprite moves across img[9], img[10],
        // img[8]; at most one step happens per frame.
        if ((Time.time - startTime) >= 0.2f)
        {
            aniIndex++;
            aniIndex %= 3;
            startTime = Time.time;
            GetComponent<SpriteRenderer>().sprite = img[(merged_0 + aniIndex)];
        }
    }
}
