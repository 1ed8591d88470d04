using UnityEngine;

public class DiamondBGButton : MonoBehaviour
{
    private bool disable;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Ignored while disabled. Otherwise it switches the game to Home_Pause.
    /// </summary>
    public void SetAction()
    {
        if (disable == true)
        {
            return;
        }

        GameState.SetState(EGameState.Home_Pause);
    }

    public void SetDisable()
    {
        disable = true;
    }

    public void SetEnable()
    {
        disable = false;
    }
}
