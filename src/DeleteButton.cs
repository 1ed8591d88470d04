/*
 * Handles the delete button: when it is enabled and the diamond balance covers the current price,
 * it charges that price, raises the next price, and runs the delete effect and reinitialisation on
 * the newblock component.
 */
using UnityEngine;

public class DeleteButton : MonoBehaviour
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

    public void SetAction()
    {
        if (disable == true)
        {
            return;
        }

        if (GameData.GetInst().GetDiamond() >= GameData.GetInst().GetDeletePrice())
        {
            // The charge is taken before AddDeletePrice, so the player pays the old price.
            GameData.GetInst().SubDiamond(GameData.GetInst().GetDeletePrice());
            GameData.GetInst().AddDeletePrice();
            // MakeEblockDelete runs before Initialize, so the delete effect starts from the
            // current block before it is reset.
            GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().MakeEblockDelete();
            GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().Initialize();
        }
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
