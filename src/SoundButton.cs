using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour
{
    const int on = 0;
    const int off = 1;
    public Sprite[] img;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// img[0] is the on sprite and img[1] the off sprite; the sprite shows the new setting.
    /// </summary>
    public void SetAction()
    {
        if(GameData.GetInst().GetSoundOn())
        {
            GameData.GetInst().SetSoundOn(false);
            GetComponent<Image>().sprite = img[off];
        }else
        {
            GameData.GetInst().SetSoundOn(true);
            GetComponent<Image>().sprite = img[on];
        }
    }
}
