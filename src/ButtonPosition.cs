/*
 * Places the attached RectTransform at fixed layout spots that scale with screen width, with 800
 * as the reference width. Each method sets a horizontal center and a vertical base measured down
 * from the top of the screen, shifts them by scaled offsets, and writes the result to the
 * RectTransform. The x and y fields are overwritten on every call, so nothing carries over between
 * calls.
 */
using UnityEngine;

public class ButtonPosition : MonoBehaviour
{
    private float x;
    private float y;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void SetPositionByIndex2(int index)
    {
        x = Screen.width * 0.5f;
        // The base sits 640 reference units below the top edge. On an 800x1280 screen x = 400 and
        // y = 640, so index 0 lands at (300, 740) and index 1 at (500, 740). Any other index keeps
        // the base point.
        y = Screen.height - 640 * Screen.width / 800.0f;

        switch (index)
        {
            case 0:
                x -= 100 * Screen.width / 800.0f;
                y += 100 * Screen.width / 800.0f;
                break;
            case 1:
                x += 100 * Screen.width / 800.0f;
                y += 100 * Screen.width / 800.0f;
                break;
        }

        GetComponent<RectTransform>().position = new Vector3(x, y, 0.0f);
    }

    public void SetPositionByIndex4(int index)
    {
        x = Screen.width * 0.5f;
        // These are four slots in a 2x2 grid around a base 540 units down. Indices 0 and 1 sit 100
        // units above it and indices 2 and 3 sit 100 units below it.
        y = Screen.height - 540 * Screen.width / 800.0f;

        switch (index)
        {
            case 0:
                x -= 100 * Screen.width / 800.0f;
                y += 100 * Screen.width / 800.0f;
                break;
            case 1:
                x += 100 * Screen.width / 800.0f;
                y += 100 * Screen.width / 800.0f;
                break;
            case 2:
                x -= 100 * Screen.width / 800.0f;
                y -= 100 * Screen.width / 800.0f;
                break;
            case 3:
                x += 100 * Screen.width / 800.0f;
                y -= 100 * Screen.width / 800.0f;
                break;
        }

        GetComponent<RectTransform>().position = new Vector3(x, y, 0.0f);
    }

    public void SetPositionByIndex5()
    {
        x = Screen.width * 0.5f;
        y = Screen.height - 540 * Screen.width / 800.0f;

        // The combined offset puts this spot 840 reference units below the top edge.
        y -= 300 * Screen.width / 800.0f;
        GetComponent<RectTransform>().position = new Vector3(x, y, 0.0f);
    }

    public void SetPositionRank1()
    {
        x = Screen.width * 0.5f;
        y = Screen.height - 640 * Screen.width / 800.0f;

        y -= 100 * Screen.width / 800.0f;
        GetComponent<RectTransform>().position = new Vector3(x, y, 0.0f);
    }

    public void SetPositionRank2()
    {
        x = Screen.width * 0.5f;
        y = Screen.height - 540 * Screen.width / 800.0f;

        // The combined offset puts this spot 1040 reference units below the top edge, below the
        // 740 used by SetPositionRank1.
        y -= 500 * Screen.width / 800.0f;
        GetComponent<RectTransform>().position = new Vector3(x, y, 0.0f);
    }
}
