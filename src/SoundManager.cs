/*
 * Plays sound effects through this object's AudioSource only while GameData reports sound on,
 * using a static instance set in Awake. Clips come from fixed slots of the audio array (0 drop, 1
 * complete, 2 game over, 3 boom), so it must hold at least four entries.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioClip[] audio;
    static SoundManager inst = null;
    
    void Awake()
    {
        inst = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static SoundManager GetInst()
    {
        return inst;
    }

    public void PlayDrop()
    {
        if(GameData.GetInst().GetSoundOn())
        {
            // Volume belongs to the whole source and is set before every one-shot, so each method
            // sets its own level instead of inheriting the previous call's.
            GetComponent<AudioSource>().volume = 1f;
            GetComponent<AudioSource>().PlayOneShot(audio[0]);
        }
    }

    public void PlayComplete()
    {
        if (GameData.GetInst().GetSoundOn())
        {
            GetComponent<AudioSource>().volume = 0.3f;
            GetComponent<AudioSource>().PlayOneShot(audio[1]);
        }
    }

    public void PlayGameOver()
    {
        if (GameData.GetInst().GetSoundOn())
        {
            GetComponent<AudioSource>().volume = 0.5f;
            GetComponent<AudioSource>().PlayOneShot(audio[2]);
        }
    }

    public void PlayBoom()
    {
        if(GameData.GetInst().GetSoundOn())
        {
            GetComponent<AudioSource>().volume = 1f;
            GetComponent<AudioSource>().PlayOneShot(audio[3]);
        }
    }
}
