/*
 * Survives scene loads and, on Android only, quits the app while Escape (the back button) is held.
 */
using UnityEngine;

public class AndroidEsc : MonoBehaviour {

	void Start () {
        DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
	}
}
