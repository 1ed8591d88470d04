/// <summary>
/// The screens and play phases. None comes first, so the first SetState(Logo) runs its setup.
/// </summary>
public enum EGameState
{
    None,
    Logo,
    Home_First,
    ComPlay_NewBlock,
    UserPlay,
    ComPlay_CheckComplite,
    ComPlay_AnimationMerge,
    ComPlay_Boomp,
    ComPlay_CheckGameOver,
    Home_GameOver,
    Home_Pause,
    ComPlay_Monitor,
    ComPlay_UnityAds,
}
