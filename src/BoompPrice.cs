/*
 * Shows the boomp price held by GameData as this object's UI Text, and exposes the most recently
 * awakened instance through a static getter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms.GameCenter;

public class BoompPrice : MonoBehaviour
{
    private static BoompPrice inst;

    void Awake()
    {
        inst = this;
    }

    void Start()
    {
        GetInst().SetPrice(GameData.GetInst().GetBoompPrice());
    }

    void Update()
    {

    }

    public static BoompPrice GetInst() { return inst; }


    public void SetPrice(int price)
    {
        GetComponent<Text>().text = price + "";
    }

}
