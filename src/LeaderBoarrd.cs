using UnityEngine;

public class LeaderBoarrd : MonoBehaviour
{
    public static LeaderBoarrd instance;
    private const string leaderBoardId = "BestScore";

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Signs the player in when needed, then reports the best score and opens the leaderboard.
    /// </summary>
    public void RankButtonClick()
    {
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    ShowRank();
                }
            });
            return;
        }
        ShowRank();
    }

    private void ShowRank()
    {
        Social.ReportScore(GameData.GetInst().GetMaxScore(), leaderBoardId, (bool success) =>
        {
            Social.ShowLeaderboardUI();
        });
    }
}
