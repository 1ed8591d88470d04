/*
 * Moves a deleted-block sprite toward a fixed target while shrinking it, then destroys the
 * GameObject. Start computes the target from the screen aspect ratio, SetData picks the sprite,
 * SetPosition places the starting point, and SetAction begins the motion that Update then drives.
 */
using UnityEngine;

public class E_BlockDelete : MonoBehaviour
{
    public Sprite[] img;

    // Action
    private float moveSpeed = 10.0f;
    private float scaleSpeed = 10.0f;
    private Vector3 targetPos;
    /// <summary>
    /// Never assigned, so it stays (0, 0, 0) and the scale shrinks toward zero.
    /// </summary>
    private Vector3 targetScale;
    private bool active;

	// Use this for initialization
	void Start ()
    {
        float pX, pY;

        pX = -55.0f;
        // The target y follows the height-to-width ratio. On an 800x1280 screen, pY = -55 * 1.6 -
        // 9 + 15.95 = -81.05, and pX is -41.25.
        pY = -55.0f * Screen.height / Screen.width - 9.0f;

        pX += 13.75f;
        pY += 15.95f;

        targetPos = new Vector3(pX, pY, 160.0f);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (active == false)
        {
            return;
        }

        Process();
	}

    public void SetData(int data)
    {
        // Values 1..8 select img[0..7]. Any other value leaves the current sprite, so img must
        // hold at least eight entries.
        switch (data)
        {
            case 1:
                GetComponent<SpriteRenderer>().sprite = img[0];
                break;
            case 2:
                GetComponent<SpriteRenderer>().sprite = img[1];
                break;
            case 3:
                GetComponent<SpriteRenderer>().sprite = img[2];
                break;
            case 4:
                GetComponent<SpriteRenderer>().sprite = img[3];
                break;
            case 5:
                GetComponent<SpriteRenderer>().sprite = img[4];
                break;
            case 6:
                GetComponent<SpriteRenderer>().sprite = img[5];
                break;
            case 7:
                GetComponent<SpriteRenderer>().sprite = img[6];
                break;
            case 8:
                GetComponent<SpriteRenderer>().sprite = img[7];
                break;
        }
    }

    public void SetPosition(Vector3 pos)
    {
        transform.position = pos;
    }

    public void SetAction()
    {
        active = true;
    }

    private void Process()
    {
        // The blend factor depends on frame time, so each frame covers a fraction of the remaining
        // distance. Vector3.Lerp clamps factors above 1.
        transform.position = Vector3.Lerp(transform.position, targetPos, moveSpeed * Time.deltaTime);
        transform.localScale = Vector3.Lerp(transform.localScale, targetScale, scaleSpeed * Time.deltaTime);

        // The squared distance of 25 means the object is destroyed once it is within 5 units of
        // the target.
        if ((transform.position - targetPos).sqrMagnitude <= 25.0f)
        {
            active = false;
            Destroy(gameObject);
        }
    }
}
