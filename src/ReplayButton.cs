using UnityEngine;

public class ReplayButton : MonoBehaviour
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
    /// Unlike play, this always clears the board and respawns the piece.
    /// </summary>
    public void SetAction()
    {        
        CalmeviaBlock.GetInst().Reset();
        GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().Initialize();
        GameState.SetState(EGameState.ComPlay_NewBlock);
    }
}
