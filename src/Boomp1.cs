/*
 * Plays a bomb effect on a 5x5 board. SetAction moves the object to the drop position from
 * CheckData1, clears the 3x3 cells around the dropped index and shows the four children. Update
 * then grows the blue, green and yellow children one after another, shrinks the three together,
 * and finally resets, hides itself and returns the game to user play. Start must have found the
 * four children before SetAction runs.
 */
using UnityEngine;

public class Boomp1 : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so GetInst returns the last Boomp1 to wake, or null before any has.
    /// </summary>
    private static Boomp1 inst;
    public Sprite[] img;
    public GameObject e_block;

    private GameObject blue;
    private GameObject green;
    private GameObject yellow;
    private GameObject mergedBoomp;

    private bool action = false;
    private bool fade_in = false;
    private bool fade_out = false;

    private int dropIndex;

    private float blueSpeed = 10f;
    private float greenSpeed = 8f;
    private float yellowSpeed = 7f;

    private EBoompState1 state;

    private Vector3 minScale { get { return new Vector3(0.1f, 0.1f, 1); } }
    private Vector3 maxScale { get { return new Vector3(1, 1, 1); } }

    void Awake()
    {
        inst = this;
    }

    public static Boomp1 GetInst()
    {
        return inst;
    }

    void Start () {
        blue = transform.Find("blue").gameObject;
        green = transform.Find("green").gameObject;
        yellow = transform.Find("yellow").gameObject;
        mergedBoomp = transform.Find("mergedBoomp").gameObject;

        Hide();
    }
	
	/// <summary>
	/// Idle until SetAction sets action; the end of the fade-out clears it again.
	/// </summary>
	void Update () {
        if (!action)
        {
            return;
        }

        switch (state)
        {
            case EBoompState1.fadein_blue:
                ProcessFadeInBlue();
                break;
            case EBoompState1.fadein_green:
                ProcessFadeInGreen();
                break;
            case EBoompState1.fadein_yellow:
                ProcessFadeInYellow();
                break;
            case EBoompState1.fadeout:
                ProcessFadeOut();
                break;
        }
    }

    private void Hide()
    {
        blue.SetActive(false);
        green.SetActive(false);
        yellow.SetActive(false);
        mergedBoomp.SetActive(false);
    }    

    private void Show()
    {
        blue.SetActive(true);
        green.SetActive(true);
        yellow.SetActive(true);
        mergedBoomp.SetActive(true);
    }

    /// <summary>
    /// Leaves the three coloured children at minScale and the state at fadein_blue, so the next run
    /// grows them from the smallest size.
    /// </summary>
    private void Reset()
    {
        blue.transform.localScale = minScale;
        green.transform.localScale = minScale;
        yellow.transform.localScale = minScale;

        state = EBoompState1.fadein_blue;
    }

    /// <summary>
    /// Cells are row-major with five columns, so x is the column and y the row: dropIndex 12 gives
    /// x 2, y 2 and clears columns and rows 1 to 3; dropIndex 0 gives (0, 0) and only four of the
    /// nine calls land on the board.
    /// </summary>
    public void SetAction(int _dropIndex)
    {
        action = true;
        fade_in = true;
        fade_out = false;
        dropIndex = _dropIndex;
        transform.position = CheckData1.GetInst().GetDropPosition();

        Show();

        int x = dropIndex % 5;
        int y = dropIndex / 5;

        DeleteData(x - 1, y - 1);
        DeleteData(x, y - 1);
        DeleteData(x + 1, y - 1);
        DeleteData(x - 1, y);
        DeleteData(x, y);
        DeleteData(x + 1, y);
        DeleteData(x - 1, y + 1);
        DeleteData(x, y + 1);
        DeleteData(x + 1, y + 1);
    }

    /// <summary>
    /// Coordinates outside 0..4 return early, which keeps edge and corner drops from SetAction on
    /// the board.
    /// </summary>
    private void DeleteData(int x, int y)
    {
        if(x < 0 || y < 0)
        {
            return;
        }

        if(x > 4 || y > 4)
        {
            return;
        }

        // 이펙트 호출.
        int data = GameData.GetInst().GetData(x, y);
        // Only values up to 7 other than 0 are cleared. Each cleared cell spawns an E_Bolck effect
        // at index x + y * 5 with its old value, then both GameData and the CalmeviaBlock view are
        // set to 0 so the two stay in step.
        if(data <= 7 && data != 0)
        {
            GameObject o = GameObject.Instantiate(e_block);
            o.GetComponent<E_Bolck>().SetIndex(x + y * 5);
            o.GetComponent<E_Bolck>().SetData(data);
            o.GetComponent<E_Bolck>().SetAction();

            GameData.GetInst().SetData(x, y, 0);
            CalmeviaBlock.GetInst().SetData(x, y, 0);
        }
    }

    /// <summary>
    /// Each frame Lerp closes the fraction blueSpeed * deltaTime of the remaining gap: at 60 fps
    /// about 0.17, so from 0.1 the first frame reaches about 0.25.
    /// </summary>
    private void ProcessFadeInBlue()
    {
        // 선형보간으로 서서히 커지기
        blue.transform.localScale = Vector3.Lerp(blue.transform.localScale, maxScale, blueSpeed * Time.deltaTime);

        // 보간 속도가 점차 느려지기 때문에 특정 크기가 되면 강제로 max로 만든다.
        if (blue.transform.localScale.x >= 0.9f)
        {
            blue.transform.localScale = maxScale;
        }

        // 블루가 최대가 되면 
        if (blue.transform.localScale.Equals(maxScale))
        {
            // Equals compares exactly, so moving on to green relies on the snap above having
            // written maxScale.
            state = EBoompState1.fadein_green;
        }
    }

    private void ProcessFadeInGreen()
    {
        // 선형보간으로 서서히 커지기
        green.transform.localScale = Vector3.Lerp(green.transform.localScale, maxScale, greenSpeed * Time.deltaTime);

        // 보간 속도가 점차 느려지기 때문에 특정 크기가 되면 강제로 max로 만든다.
        if (green.transform.localScale.x >= 0.9f)
        {
            green.transform.localScale = maxScale;
        }

        // 그린이 최대가 되면 
        if (green.transform.localScale.Equals(maxScale))
        {
            state = EBoompState1.fadein_yellow;
        }
    }

    private void ProcessFadeInYellow()
    {
        // 선형보간으로 서서히 커지기
        yellow.transform.localScale = Vector3.Lerp(yellow.transform.localScale, maxScale, yellowSpeed * Time.deltaTime);

        // 보간 속도가 점차 느려지기 때문에 특정 크기가 되면 강제로 max로 만든다.
        if (yellow.transform.localScale.x >= 0.9f)
        {
            yellow.transform.localScale = maxScale;
        }

        // 옐로우가 최대가 되면 
        if (yellow.transform.localScale.Equals(maxScale))
        {
            state = EBoompState1.fadeout;
        }
    }

    /// <summary>
    /// All three shrink at once at their own speeds; blue and green snap to minScale at their own
    /// thresholds, and only yellow's threshold ends the run.
    /// </summary>
    private void ProcessFadeOut()
    {
        // 선형보간으로 서서히 작아지기
        blue.transform.localScale = Vector3.Lerp(blue.transform.localScale, minScale, blueSpeed * Time.deltaTime);
        green.transform.localScale = Vector3.Lerp(green.transform.localScale, minScale, greenSpeed * Time.deltaTime);
        yellow.transform.localScale = Vector3.Lerp(yellow.transform.localScale, minScale, yellowSpeed * Time.deltaTime);

        if (blue.transform.localScale.x <= 0.5f)
        {
            blue.transform.localScale = minScale;
        }

        if (green.transform.localScale.x <= 0.7f)
        {
            green.transform.localScale = minScale;
        }

        if (yellow.transform.localScale.x < 0.2f)
        {
            yellow.transform.localScale = minScale;
            // Reset restores minScale and the first state before hiding, then the game state hands
            // control back to the player.
            Reset();
            Hide();
            action = false;
            GameState.SetState(EGameState.UserPlay);
        }
    }
}
