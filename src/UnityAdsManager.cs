/*
 * Wraps Unity Ads as a scene-wide singleton that shows a default ad when one is ready. The result
 * then decides the reward and which game state play returns to.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour
{
    private ShowOptions _showOpt = new ShowOptions();
    private static UnityAdsManager inst = null;

	// Use this for initialization
	private void Awake ()
    {
        // Awake both initializes ads and publishes this instance, so GetInst returns null until
        // the component has awoken.
        Advertisement.Initialize("YOUR_GAME_ID", false);
        _showOpt.resultCallback = OnAdsShowResultCallBack;

        inst = this;
    }

	// Use this for initialization
	private void Start ()
    {

    }
	
	// Update is called once per frame
	private void Update ()
    {
		
	}

    public static UnityAdsManager GetInst()
    {
        return inst;
    }

    public bool IsReady()
    {
        return Advertisement.IsReady();
    }

    public void CalmeviaAdsPlay()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show(null, _showOpt);
        }
    }

    /// <summary>
    /// Only a finished view adds 20 diamonds. After any result the state moves to the game-over
    /// home screen or back to user play, per CheckGameOver.
    /// </summary>
    private void OnAdsShowResultCallBack(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GameData.GetInst().AddDiamond(20);
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }

        if(CheckGameOver.GetInst().IsGameOver() == true)
            GameState.SetState(EGameState.Home_GameOver);
        else
            GameState.SetState(EGameState.UserPlay);
    }
}
