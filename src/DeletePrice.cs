using UnityEngine;
using UnityEngine.UI;

public class DeletePrice : MonoBehaviour
{
    private static DeletePrice inst;

	// Use this for initialization
	void Awake ()
    {
        inst = this;
    }

     // Use this for initialization
    void Start ()
    {
        // Shows the price held in GameData when the scene starts.
        DeletePrice.GetInst().SetPrice(GameData.GetInst().GetDeletePrice());
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public static DeletePrice GetInst()
    {
        return inst;
    }

    public void SetPrice(int price)
    {
        // Prints the price as plain integer text.
        this.GetComponent<Text>().text = "" + price;
    }
}
