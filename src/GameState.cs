/*
 * Runs the game's screen flow as one static state machine. SetState stores the requested state and
 * returns early if it matches the last applied state. Otherwise it records the start time and
 * applies that state's layout through the MainCamera and GameObjectManager singletons: it shows or
 * hides UI elements, positions buttons, and enables or disables their input components. Update
 * handles only two timeouts, Logo to Home_First and ComPlay_Monitor to Home_GameOver. Every other
 * change waits for a SetState call from elsewhere, such as HomeButton.SetAction, which first
 * resets the board and the new block and then returns to Home_First.
 */
using UnityEngine;

public class GameState : MonoBehaviour
{
    /// <summary>
    /// The current state. It is static, so GetState can be called without a reference to this
    /// component and all instances share one value.
    /// </summary>
    private static EGameState state;
    /// <summary>
    /// The last state whose layout was applied, used to detect repeats. It holds the enum's default
    /// value until the first real change, so a call with that value before any other change counts
    /// as a repeat.
    /// </summary>
    private static EGameState oldState;
    /// <summary>
    /// Holds Time.time from the last real state change, and Update measures elapsed time against
    /// it. A repeated SetState returns before this is written, so the timer is not restarted.
    /// </summary>
    private static float startTime;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Entering Logo here applies the logo layout and starts the one-second countdown that
        // Update checks.
        SetState(EGameState.Logo);
    }

    // Update is called once per frame
    void Update()
    {
        // Only states with a time limit are polled here. All other states stay put until some
        // other code calls SetState.
        switch (state)
        {
            case EGameState.Logo:
                // Example: if Logo was entered at Time.time 3.2, the first frame with Time.time of
                // 4.2 or more switches to the title screen.
                if (Time.time - startTime >= 1f)
                {
                    // SetState rewrites state and startTime, so this branch fires once and the
                    // next frame falls through to default.
                    SetState(EGameState.Home_First);
                }
                break;
            case EGameState.ComPlay_Monitor:
                // This uses a strict comparison, unlike the Logo check, so the monitor state lasts
                // slightly more than five seconds of frame time.
                if (Time.time - startTime > 5f)
                {
                    // Moves to the result screen when the time is up. Because this leaves
                    // ComPlay_Monitor, the check stops running.
                    SetState(EGameState.Home_GameOver);
                }
                break;
            // These states have no timeout, so nothing happens per frame.
            default:
                break;
        }
    }

    /// <summary>
    /// 現在のゲーム状態を取得する
    /// </summary>
    /// <returns></returns>
    public static EGameState GetState()
    {
        // Returns the last value passed to SetState, including a repeated one.
        return state;
    }

    /// <summary>
    /// ゲーム状態を設定
    /// </summary>
    /// <param name="_state">設定される状態</param>
    public static void SetState(EGameState _state)
    {
        // Writing state before the comparison makes the comparison equivalent to checking _state
        // against oldState. A repeat call therefore leaves state unchanged in effect.
        state = _state;

        //同じ状態なら何もしない
        if (state == oldState)
        {
            // On a repeat, neither the layout nor the timer is touched. Example: calling
            // SetState(ComPlay_Monitor) again three seconds into that state still times out five
            // seconds after the first call.
            return;
        }

        //今の状態を保存
        oldState = state;

        //開始時間を保存
        startTime = Time.time;
        // Seven cases (Logo, Home_First, ComPlay_NewBlock, UserPlay, Home_GameOver, Home_Pause,
        // ComPlay_Monitor) each set the visibility of the whole element list. The other five cases
        // only set the camera and input components, so visibility carries over from whichever
        // state came before.
        switch (state)
        {
            // Any state without its own case only updates state, oldState and startTime.
            default:
                break;
            // The logo screen uses the white camera setting and hides every element except
            // Merged_Logo.
            case EGameState.Logo:
                MainCamera.GetInst().SetWhite();
                GameObjectManager.GetInst().CalmeviaBlock(false);
                GameObjectManager.GetInst().NewBlock(false);
                GameObjectManager.GetInst().RotateGuide(false);
                GameObjectManager.GetInst().PlayButton(false);
                GameObjectManager.GetInst().SoundButton(false);
                GameObjectManager.GetInst().RankButton(false);
                GameObjectManager.GetInst().HomeButton(false);
                GameObjectManager.GetInst().ReplayButton(false);
                GameObjectManager.GetInst().MoniterButton(false);
                GameObjectManager.GetInst().AdsButton(false);
                GameObjectManager.GetInst().PauseButton(false);
                GameObjectManager.GetInst().BestScore(false);
                GameObjectManager.GetInst().BestImage(false);
                GameObjectManager.GetInst().BestScore2(false);
                GameObjectManager.GetInst().BestImage2(false);
                GameObjectManager.GetInst().CalmeviaMergedTitle(false);
                GameObjectManager.GetInst().Merged_Logo(true);
                GameObjectManager.GetInst().Score(false);
                GameObjectManager.GetInst().DiamondImage(false);
                GameObjectManager.GetInst().DiamondCount(false);
                GameObjectManager.GetInst().DiamondBGButton(false);
                GameObjectManager.GetInst().BG256(false);
                GameObjectManager.GetInst().DeleteButton(false);
                GameObjectManager.GetInst().BoompButton(false);
                // Nearly every case ends by disabling the new block. UserPlay is the only case
                // that calls SetEnable on it.
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetDisable();
                break;

            //タイトル画面
            case EGameState.Home_First:
                // The title screen shows play, sound and rank, the first best-score pair, and the
                // merged title. The board and block stay hidden.
                MainCamera.GetInst().SetBlack();
                GameObjectManager.GetInst().CalmeviaBlock(false);
                GameObjectManager.GetInst().NewBlock(false);
                GameObjectManager.GetInst().RotateGuide(false);
                GameObjectManager.GetInst().PlayButton(true);
                GameObjectManager.GetInst().SoundButton(true);
                GameObjectManager.GetInst().RankButton(true);
                GameObjectManager.GetInst().HomeButton(false);
                GameObjectManager.GetInst().ReplayButton(false);
                GameObjectManager.GetInst().MoniterButton(false);
                GameObjectManager.GetInst().AdsButton(false);
                GameObjectManager.GetInst().PauseButton(false);
                GameObjectManager.GetInst().BestScore(true);
                GameObjectManager.GetInst().BestImage(true);
                GameObjectManager.GetInst().BestScore2(false);
                GameObjectManager.GetInst().BestImage2(false);
                GameObjectManager.GetInst().CalmeviaMergedTitle(true);
                GameObjectManager.GetInst().Merged_Logo(false);
                GameObjectManager.GetInst().Score(false);
                GameObjectManager.GetInst().DiamondImage(false);
                GameObjectManager.GetInst().DiamondCount(false);
                GameObjectManager.GetInst().DiamondBGButton(false);
                GameObjectManager.GetInst().BG256(false);
                GameObjectManager.GetInst().DeleteButton(false);
                GameObjectManager.GetInst().BoompButton(false);
                // In this layout, play and sound take slots 0 and 1 of the two-slot scheme, and
                // rank gets its first dedicated position. The result and pause screens instead use
                // the four-slot scheme and the second rank position.
                GameObjectManager.GetInst().GetPlayButton().GetComponent<ButtonPosition>().SetPositionByIndex2(0);
                GameObjectManager.GetInst().GetSoundButton().GetComponent<ButtonPosition>().SetPositionByIndex2(1);
                GameObjectManager.GetInst().GetRankButton().GetComponent<ButtonPosition>().SetPositionRank1();
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetDisable();
                break;

            //接地動画再生中
            case EGameState.ComPlay_NewBlock:
                // Play-time visibility matches UserPlay. However, the pause, diamond, delete and
                // boomp components are neither enabled nor disabled here, so they keep whatever
                // state the previous state left them in.
                MainCamera.GetInst().SetBlack();
                GameObjectManager.GetInst().CalmeviaBlock(true);
                GameObjectManager.GetInst().NewBlock(true);
                // Instead of an explicit RotateGuide toggle, as in Logo and Home_First, the new
                // block's own check decides whether the guide shows.
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().RotateGuideCheck();
                GameObjectManager.GetInst().PlayButton(false);
                GameObjectManager.GetInst().SoundButton(false);
                GameObjectManager.GetInst().RankButton(false);
                GameObjectManager.GetInst().HomeButton(false);
                GameObjectManager.GetInst().ReplayButton(false);
                GameObjectManager.GetInst().MoniterButton(false);
                GameObjectManager.GetInst().AdsButton(false);
                // The pause button is made visible here, but whether it responds depends on its
                // component state, which this case does not set.
                GameObjectManager.GetInst().PauseButton(true);
                GameObjectManager.GetInst().BestScore(false);
                GameObjectManager.GetInst().BestImage(false);
                GameObjectManager.GetInst().BestScore2(true);
                GameObjectManager.GetInst().BestImage2(true);
                GameObjectManager.GetInst().CalmeviaMergedTitle(false);
                GameObjectManager.GetInst().Merged_Logo(false);
                GameObjectManager.GetInst().Score(true);
                GameObjectManager.GetInst().DiamondImage(true);
                GameObjectManager.GetInst().DiamondCount(true);
                GameObjectManager.GetInst().DiamondBGButton(true);
                GameObjectManager.GetInst().BG256(false);
                GameObjectManager.GetInst().DeleteButton(true);
                GameObjectManager.GetInst().BoompButton(true);
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetDisable();
                break;

            //次のブロックが出てきているまち
            case EGameState.UserPlay:
                // This is the only state in which the player's new block is enabled. It follows
                // the same visibility as ComPlay_NewBlock and adds input enabling.
                MainCamera.GetInst().SetBlack();
                GameObjectManager.GetInst().CalmeviaBlock(true);
                GameObjectManager.GetInst().NewBlock(true);
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().RotateGuideCheck();
                GameObjectManager.GetInst().PlayButton(false);
                GameObjectManager.GetInst().SoundButton(false);
                GameObjectManager.GetInst().RankButton(false);
                GameObjectManager.GetInst().HomeButton(false);
                GameObjectManager.GetInst().ReplayButton(false);
                GameObjectManager.GetInst().MoniterButton(false);
                GameObjectManager.GetInst().AdsButton(false);
                GameObjectManager.GetInst().PauseButton(true);
                GameObjectManager.GetInst().BestScore(false);
                GameObjectManager.GetInst().BestImage(false);
                GameObjectManager.GetInst().BestScore2(true);
                GameObjectManager.GetInst().BestImage2(true);
                GameObjectManager.GetInst().CalmeviaMergedTitle(false);
                GameObjectManager.GetInst().Merged_Logo(false);
                GameObjectManager.GetInst().Score(true);
                GameObjectManager.GetInst().DiamondImage(true);
                GameObjectManager.GetInst().DiamondCount(true);
                GameObjectManager.GetInst().DiamondBGButton(true);
                GameObjectManager.GetInst().BG256(false);
                GameObjectManager.GetInst().DeleteButton(true);
                GameObjectManager.GetInst().BoompButton(true);
                // These four components are enabled so the in-play buttons respond. Home_Pause,
                // ComPlay_Monitor and ComPlay_UnityAds disable them again.
                GameObjectManager.GetInst().GetPauseButton().GetComponent<PauseButton>().SetEnable();
                GameObjectManager.GetInst().GetDiamondBGButton().GetComponent<DiamondBGButton>().SetEnable();
                GameObjectManager.GetInst().GetDeleteButton().GetComponent<DeleteButton>().SetEnable();
                GameObjectManager.GetInst().GetBoompButton().GetComponent<BoompButton>().SetEnable();
                // The new block is enabled last, after every element's visibility and input state
                // has been set.
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetEnable();
                break;

            //消せるブロックがあるかチェック
            case EGameState.ComPlay_CheckComplite:
                // The checking and animation states below switch only the camera and disable the
                // new block. All visibility and button input is inherited unchanged.
                MainCamera.GetInst().SetBlack();
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetDisable();
                break;

            //結合アニメーション中
            case EGameState.ComPlay_AnimationMerge:
                MainCamera.GetInst().SetBlack();
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetDisable();
                break;

            //ばくはつくん向けの爆発
            case EGameState.ComPlay_Boomp:
                MainCamera.GetInst().SetBlack();
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetDisable();
                break;

            //ゲームオーバーになっちゃったかチェック
            case EGameState.ComPlay_CheckGameOver:
                MainCamera.GetInst().SetBlack();
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetDisable();
                break;

            //リザルト画面
            case EGameState.Home_GameOver:
                // The result screen keeps the board visible and adds the home, play, sound, rank,
                // monitor and ads buttons plus BG256. Unlike the pause screen, it hides replay and
                // shows monitor.
                MainCamera.GetInst().SetBlack();
                GameObjectManager.GetInst().CalmeviaBlock(true);
                GameObjectManager.GetInst().NewBlock(true);
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().RotateGuideCheck();
                GameObjectManager.GetInst().PlayButton(true);
                GameObjectManager.GetInst().SoundButton(true);
                GameObjectManager.GetInst().RankButton(true);
                GameObjectManager.GetInst().HomeButton(true);
                GameObjectManager.GetInst().ReplayButton(false);
                GameObjectManager.GetInst().MoniterButton(true);
                GameObjectManager.GetInst().AdsButton(true);
                GameObjectManager.GetInst().PauseButton(true);
                GameObjectManager.GetInst().BestScore(false);
                GameObjectManager.GetInst().BestImage(false);
                GameObjectManager.GetInst().BestScore2(true);
                GameObjectManager.GetInst().BestImage2(true);
                GameObjectManager.GetInst().CalmeviaMergedTitle(false);
                GameObjectManager.GetInst().Merged_Logo(false);
                GameObjectManager.GetInst().Score(true);
                GameObjectManager.GetInst().DiamondImage(true);
                GameObjectManager.GetInst().DiamondCount(true);
                GameObjectManager.GetInst().DiamondBGButton(true);
                GameObjectManager.GetInst().BG256(true);
                GameObjectManager.GetInst().DeleteButton(true);
                GameObjectManager.GetInst().BoompButton(true);
                // Home, play, sound and monitor fill slots 0 to 3 of the four-slot scheme. Ads and
                // rank each use their own positions.
                GameObjectManager.GetInst().GetHomeButton().GetComponent<ButtonPosition>().SetPositionByIndex4(0);
                GameObjectManager.GetInst().GetPlayButton().GetComponent<ButtonPosition>().SetPositionByIndex4(1);
                GameObjectManager.GetInst().GetSoundButton().GetComponent<ButtonPosition>().SetPositionByIndex4(2);
                GameObjectManager.GetInst().GetMoniterButton().GetComponent<ButtonPosition>().SetPositionByIndex4(3);
                GameObjectManager.GetInst().GetAdsButton().GetComponent<ButtonPosition>().SetPositionByIndex5();
                GameObjectManager.GetInst().GetRankButton().GetComponent<ButtonPosition>().SetPositionRank2();
                // The in-play components are re-enabled here, which undoes the disabling done on
                // the way in by ComPlay_Monitor or ComPlay_UnityAds.
                GameObjectManager.GetInst().GetPauseButton().GetComponent<PauseButton>().SetEnable();
                GameObjectManager.GetInst().GetDiamondBGButton().GetComponent<DiamondBGButton>().SetEnable();
                GameObjectManager.GetInst().GetDeleteButton().GetComponent<DeleteButton>().SetEnable();
                GameObjectManager.GetInst().GetBoompButton().GetComponent<BoompButton>().SetEnable();
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetDisable();
                break;

            //ポーズ中
            case EGameState.Home_Pause:
                // The pause screen has the same visibility as the result screen, except that
                // replay is shown in slot 3 where monitor would be, and monitor is hidden.
                MainCamera.GetInst().SetBlack();
                GameObjectManager.GetInst().CalmeviaBlock(true);
                GameObjectManager.GetInst().NewBlock(true);
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().RotateGuideCheck();
                GameObjectManager.GetInst().PlayButton(true);
                GameObjectManager.GetInst().SoundButton(true);
                GameObjectManager.GetInst().RankButton(true);
                GameObjectManager.GetInst().HomeButton(true);
                GameObjectManager.GetInst().ReplayButton(true);
                GameObjectManager.GetInst().MoniterButton(false);
                GameObjectManager.GetInst().AdsButton(true);
                GameObjectManager.GetInst().PauseButton(true);
                GameObjectManager.GetInst().BestScore(false);
                GameObjectManager.GetInst().BestImage(false);
                GameObjectManager.GetInst().BestScore2(true);
                GameObjectManager.GetInst().BestImage2(true);
                GameObjectManager.GetInst().CalmeviaMergedTitle(false);
                GameObjectManager.GetInst().Merged_Logo(false);
                GameObjectManager.GetInst().Score(true);
                GameObjectManager.GetInst().DiamondImage(true);
                GameObjectManager.GetInst().DiamondCount(true);
                GameObjectManager.GetInst().DiamondBGButton(true);
                GameObjectManager.GetInst().BG256(true);
                GameObjectManager.GetInst().DeleteButton(true);
                GameObjectManager.GetInst().BoompButton(true);
                GameObjectManager.GetInst().GetHomeButton().GetComponent<ButtonPosition>().SetPositionByIndex4(0);
                GameObjectManager.GetInst().GetPlayButton().GetComponent<ButtonPosition>().SetPositionByIndex4(1);
                GameObjectManager.GetInst().GetSoundButton().GetComponent<ButtonPosition>().SetPositionByIndex4(2);
                GameObjectManager.GetInst().GetReplayButton().GetComponent<ButtonPosition>().SetPositionByIndex4(3);
                GameObjectManager.GetInst().GetAdsButton().GetComponent<ButtonPosition>().SetPositionByIndex5();
                GameObjectManager.GetInst().GetRankButton().GetComponent<ButtonPosition>().SetPositionRank2();
                // The pause, diamond, delete and boomp buttons stay visible in this state, but
                // their components are disabled. Leaving the pause therefore needs a state such as
                // UserPlay or Home_GameOver that enables them again.
                GameObjectManager.GetInst().GetPauseButton().GetComponent<PauseButton>().SetDisable();
                GameObjectManager.GetInst().GetDiamondBGButton().GetComponent<DiamondBGButton>().SetDisable();
                GameObjectManager.GetInst().GetDeleteButton().GetComponent<DeleteButton>().SetDisable();
                GameObjectManager.GetInst().GetBoompButton().GetComponent<BoompButton>().SetDisable();
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetDisable();
                break;

            //モニター視聴中
            case EGameState.ComPlay_Monitor:
                // This state uses the play layout with every menu button hidden. Update leaves it
                // for Home_GameOver once more than five seconds have passed since entry.
                MainCamera.GetInst().SetBlack();
                GameObjectManager.GetInst().CalmeviaBlock(true);
                GameObjectManager.GetInst().NewBlock(true);
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().RotateGuideCheck();
                GameObjectManager.GetInst().PlayButton(false);
                GameObjectManager.GetInst().SoundButton(false);
                GameObjectManager.GetInst().RankButton(false);
                GameObjectManager.GetInst().HomeButton(false);
                GameObjectManager.GetInst().ReplayButton(false);
                GameObjectManager.GetInst().MoniterButton(false);
                GameObjectManager.GetInst().AdsButton(false);
                GameObjectManager.GetInst().PauseButton(true);
                GameObjectManager.GetInst().BestScore(false);
                GameObjectManager.GetInst().BestImage(false);
                GameObjectManager.GetInst().BestScore2(true);
                GameObjectManager.GetInst().BestImage2(true);
                GameObjectManager.GetInst().CalmeviaMergedTitle(false);
                GameObjectManager.GetInst().Merged_Logo(false);
                GameObjectManager.GetInst().Score(true);
                GameObjectManager.GetInst().DiamondImage(true);
                GameObjectManager.GetInst().DiamondCount(true);
                GameObjectManager.GetInst().DiamondBGButton(true);
                GameObjectManager.GetInst().BG256(false);
                GameObjectManager.GetInst().DeleteButton(true);
                GameObjectManager.GetInst().BoompButton(true);
                // The in-play buttons stay visible here but are disabled for the whole monitor
                // period.
                GameObjectManager.GetInst().GetPauseButton().GetComponent<PauseButton>().SetDisable();
                GameObjectManager.GetInst().GetDiamondBGButton().GetComponent<DiamondBGButton>().SetDisable();
                GameObjectManager.GetInst().GetDeleteButton().GetComponent<DeleteButton>().SetDisable();
                GameObjectManager.GetInst().GetBoompButton().GetComponent<BoompButton>().SetDisable();
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetDisable();
                break;

            //Unity Adsを再生中
            case EGameState.ComPlay_UnityAds:
                // Visibility is left as it was, and only input is disabled. Update has no timeout
                // for this state, so leaving it depends on another SetState call.
                MainCamera.GetInst().SetBlack();
                GameObjectManager.GetInst().GetPauseButton().GetComponent<PauseButton>().SetDisable();
                GameObjectManager.GetInst().GetDiamondBGButton().GetComponent<DiamondBGButton>().SetDisable();
                GameObjectManager.GetInst().GetDeleteButton().GetComponent<DeleteButton>().SetDisable();
                GameObjectManager.GetInst().GetBoompButton().GetComponent<BoompButton>().SetDisable();
                GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>().SetDisable();
                break;
        }
    }
}
