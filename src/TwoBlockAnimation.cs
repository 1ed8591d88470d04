/*
 * Shows a brief sprite effect at the midpoint between two blocks. Callers position it, rotate it
 * toward the neighbouring side, pick a five-frame color strip and set it playing. Update then
 * steps through the frames, fading alpha, and destroys the object.
 */
using UnityEngine;

public class TwoBlockAnimation : MonoBehaviour {

    public Sprite[] img;

    /// <summary>
    /// Index in img of the first of the chosen color's five consecutive frames.
    /// </summary>
    private int defaultIndex;
    private bool isPlay;
    private int aniIndex;
    private const int maxFrame = 5;
    private float startTime;
    private bool fadein;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        PlayAnimation();
    }

    public void SetPosition(Vector3 p1, Vector3 p2)
    {
        // Midpoint of the two points, e.g. (0,0,0) and (2,4,0) give (1,2,0).
        float x = (p1.x + p2.x) * 0.5f;
        float y = (p1.y + p2.y) * 0.5f;
        float z = (p1.z + p2.z) * 0.5f;
        transform.position = new Vector3(x, y, z);
    }

    public void SetRotation(ENear near)
    {
        switch (near)
        {
            case ENear.Left:
                transform.eulerAngles = new Vector3(0, 0, -90);
                break;
            case ENear.Right:
                transform.eulerAngles = new Vector3(0, 0, +90);
                break;
            case ENear.Top:
                transform.eulerAngles = new Vector3(0, 0, +180);
                break;
            case ENear.Bottom:
                transform.eulerAngles = new Vector3(0, 0, 0);
                break;
        }
    }

    public void SetColor(int data)
    {
        // Data 1 to 7 maps to (data-1)*5, e.g. 3 gives 10, so img needs 35 sprites; any other
        // value keeps the previous index.
        switch (data)
        {
            case 1:
                defaultIndex = 0;
                break;
            case 2:
                defaultIndex = 5;
                break;
            case 3:
                defaultIndex = 10;
                break;
            case 4:
                defaultIndex = 15;
                break;
            case 5:
                defaultIndex = 20;
                break;
            case 6:
                defaultIndex = 25;
                break;
            case 7:
                defaultIndex = 30;
                break;
        }

        GetComponent<SpriteRenderer>().sprite = img[defaultIndex];
    }

    public void SetFadeIn(bool _fadein)
    {
        fadein = _fadein;
    }

    void SetAlpha(float _alpha)
    {
        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, _alpha);
    }

    public void SetPlay()
    {
        isPlay = true;
        aniIndex = 0;
        startTime = Time.time;
    }

    void PlayAnimation()
    { 
            // Every 0.04 s the frame advances. SetColor already showed frame 0, so frames 1 to 4
            // appear, and the fifth step destroys the object.
            if (Time.time - startTime >= 0.04f)
            {
                startTime = Time.time;
                aniIndex++;
                if (aniIndex >= maxFrame)
                {
                    Destroy(gameObject);
                    return;
                }

                GetComponent<SpriteRenderer>().sprite = img[defaultIndex + aniIndex];

                // Fading in gives alpha 0.4, 0.6, 0.8, 1.0 across frames 1 to 4; fading out gives
                // 0.6 down to 0.
                if(fadein == true)
                    SetAlpha((aniIndex+1) / 5.0f);
                else
                    SetAlpha(1f - (aniIndex + 1) / 5.0f);
            }
    }
}
