/*
 * Click handler that forwards to RankButtonClick on the LeaderBoarrd instance.
 */
using UnityEngine;

public class RankButton : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    public void SetAction()
    {
        LeaderBoarrd.instance.RankButtonClick();
    }
}
