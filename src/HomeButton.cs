using UnityEngine;

/// <summary>
/// Returns from the result or pause screen to the title with a fresh board.
/// </summary>
public class HomeButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The board and the next block are reset before the state change, so the title screen's setup
    /// acts on the reset objects.
    /// </summary>
    public void SetAction()
    {
        CalmeviaBlock.GetInst().Reset();
        GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().Initialize();
        // If the state is already the title screen, the setup is skipped, but the board is still
        // reset.
        GameState.SetState(EGameState.Home_First);
    }
}
