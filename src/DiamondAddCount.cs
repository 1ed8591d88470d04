/*
 * Shows a "+count" label that fades from opaque to transparent and then deactivates its
 * GameObject. SetAction starts the fade, and Update drives it on a fixed 0.05-second step.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiamondAddCount : MonoBehaviour
{
    // Action
    private float startTime;
    private float alpha;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        Process();
	}

    public void SetAction(int count)
    {
        gameObject.GetComponent<Text>().text = "+" + count;
        gameObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        startTime = Time.time;
        // Alpha uses a 0..255 scale and drops 5 per step, so a full fade takes 51 steps, about
        // 2.55 seconds.
        alpha = 255;
    }

    private void Process()
    {
        // At most one step happens per frame, so frames slower than 0.05 seconds stretch the fade.
        if (Time.time - startTime >= 0.05f)
        {
            startTime = Time.time;
            alpha -= 5;
            if (alpha <= 0)
            {
                alpha = 0;
            }
            gameObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, alpha / 255.0f);
            if (alpha <= 0)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
