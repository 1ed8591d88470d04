/*
 * Converts the mouse position in the editors, or the first touch elsewhere, from screen pixels to
 * world coordinates for an orthographic main camera. Scale and offset are computed on the first
 * call and cached in static fields, so later changes to screen size or camera are not picked up.
 */
using UnityEngine;

public class CalmeviaInput : MonoBehaviour {
    private static bool first = true;
    private static float cameraSize;
    private static float screenToWorldRatio;
    private static Vector3 interval;

    void Start () {
        if (Input.touchCount > 0)
        {
            GetMousePositionWorld();
        }
    }
	
	void Update () {
	}

    public static Vector3 GetMousePositionWorld()
    {
        if (first)
        {
            first = false;
            cameraSize = Camera.main.orthographicSize;
            // World units per pixel: orthographic size 5 on a 1000-pixel-high screen gives 0.01.
            screenToWorldRatio = cameraSize / Screen.height * 2;

            float screenWidth = Screen.width * screenToWorldRatio;
            float screenHeight = Screen.height * screenToWorldRatio;

            float cameraHeight = Camera.main.transform.position.y;
            // Half the view size with camera y folded in: a 600x1000 screen and camera y 0 give
            // (3, 5, 0), so pixel (300, 500) maps to (0, 0).
            interval = new Vector3(screenWidth * 0.5f, (screenHeight * 0.5f) - cameraHeight, 0);
        }

        Vector3 MouseWorldPos = new Vector3();

        if(Application.platform == RuntimePlatform.OSXEditor)
        {
            MouseWorldPos = Input.mousePosition * screenToWorldRatio - interval;
        }
        else if(Application.platform == RuntimePlatform.WindowsEditor)
        {
            MouseWorldPos = Input.mousePosition * screenToWorldRatio - interval;
        }
        else
        {
            // Outside the editors this needs at least one active touch.
            Vector2 pos = Input.GetTouch(0).position;
            MouseWorldPos = new Vector3(pos.x, pos.y, 0) * screenToWorldRatio - interval;
        }
        
        return MouseWorldPos;
    }

    public static Vector2 GetMousePosition()
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return Input.mousePosition;
        }
        else if(Application.platform == RuntimePlatform.WindowsEditor)
        {
            return Input.mousePosition;
        }
        else
        {
            return Input.GetTouch(0).position;
        }
    }
}
