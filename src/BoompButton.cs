/*
 * Buy-bomb button: unless disabled, it pays the current bomb price in diamonds, raises the price
 * and tells the new-block object to set up a bomb.
 */
using UnityEngine;

public class BoompButton : MonoBehaviour {
    private bool disable = false;

	void Start () {
	
	}
	
	void Update () {
	
	}

    public void SetAction()
    {
        if (disable)
        {
            return;
        }

        if(GameData.GetInst().GetDiamond() >= GameData.GetInst().GetBoompPrice())
        {
            // The price is read before AddBoompPrice, so the player pays the old price and the
            // next purchase costs more.
            GameData.GetInst().SubDiamond(GameData.GetInst().GetBoompPrice());

            GameData.GetInst().AddBoompPrice();

            GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().MakeEblockDelete();
            GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().InitializeBoomp();
        }
    }

    // bomp 오브젝트가 처리중일때 버튼이 눌리는것을 방지
    public void SetDisable()
    {
        disable = true;
    }

    public void SetEnable()
    {
        disable = false;
    }
}
