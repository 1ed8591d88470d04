using UnityEngine;

public class MoniterButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Shows the board alone; GameState returns to the result screen after 5 s.
    /// </summary>
    public void SetAction()
    {
        GameState.SetState(EGameState.ComPlay_Monitor);
    }
}
