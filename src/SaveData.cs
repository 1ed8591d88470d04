/*
 * Keeps the best score and diamond count in PlayerPrefs, reachable through a static instance that
 * Awake assigns; each Load call also refreshes the cached field.
 */
using UnityEngine;

public class SaveData : MonoBehaviour
{
    static SaveData inst = null;
    private int bestScore = 0;
    private int diamond = 0;

    void Awake()
    {
        // The last instance to wake replaces any earlier one, and GetInst returns null before any
        // Awake has run.
        inst = this;
    }

    public static SaveData GetInst()
    {
        return inst;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SaveBestScore(int _bestScore)
    {
        bestScore = _bestScore;
        PlayerPrefs.SetInt("bestScore", bestScore);
    }

    public int LoadBestScore()
    {
        bestScore = PlayerPrefs.GetInt("bestScore", 0);
        return bestScore;
    }

    public void SaveDiamond(int _diamond)
    {
        diamond = _diamond;
        PlayerPrefs.SetInt("diamond", diamond);
    }

    public int LoadDiamond()
    {
        diamond = PlayerPrefs.GetInt("diamond", 0);
        return diamond;
    }
}
