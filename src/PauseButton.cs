using UnityEngine;

public class PauseButton : MonoBehaviour
{
    bool disable = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Ignored while disabled; otherwise switches the game to the paused home state.
    /// </summary>
    public void SetAction()
    {
        if(disable == true)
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
