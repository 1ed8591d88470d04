using UnityEngine;

public class PlayButton : MonoBehaviour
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
    /// After game over the board is cleared and a new piece spawned first. Either way
    /// ComPlay_NewBlock becomes UserPlay once the piece's fade-in ends.
    /// </summary>
    public void SetAction()
    {
        if(CheckGameOver.GetInst().IsGameOver())
        {
            CalmeviaBlock.GetInst().Reset();
            GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().Initialize();
            GameState.SetState(EGameState.ComPlay_NewBlock);
        }else
        {
            GameState.SetState(EGameState.ComPlay_NewBlock);
        }
    }
}
