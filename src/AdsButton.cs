/*
 * Click handler that, when the ads manager is ready, sets the ad-playback game state and then
 * starts the ad.
 */
using UnityEngine;

public class AdsButton : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    public void SetAction()
    {
        if (UnityAdsManager.GetInst().IsReady())
        {
            GameState.SetState(EGameState.ComPlay_UnityAds);
            UnityAdsManager.GetInst().CalmeviaAdsPlay();
        }
    }
}
