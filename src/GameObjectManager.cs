using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One scene-wide holder that looks up each on-screen object by name the first time it is asked
/// for, then keeps the reference. The show/hide method and the Get method for an object share one
/// field, so whichever runs first does the lookup for both.
/// </summary>
public class GameObjectManager : MonoBehaviour
{
    private static GameObjectManager inst;

    // ----------------------- 오브젝트 불러오기 저장용 -----------------------------

    // 블록 이미지
    GameObject calmeviaBlock;
    GameObject newBlock;
    GameObject rotateGuide;

    // 버튼
    GameObject playButton; // 플레이버튼 1.인트로(기본있는것)
    GameObject soundButton; // 사운드버튼 1.인트로(기본있는것)
    GameObject rankButton; // 랭크버튼 1.인트로(기본있는것)
    // 여기까지 세개가 처음화면에서나오는 3개 버튼임
    GameObject homeButton; // 홈버튼, 인게임에서 왼쪽아래
    GameObject replayButton; // 리플레이버튼, 인게임에서 오른쪽아래
    GameObject moniterButton; // 광고버튼, 인게임에서 가운데
    GameObject adsButton; // 광고버튼, 광고를 광고버튼누르고 무료로 지우는 버튼
    GameObject pauseButton; // 일시정지버튼, 인게임에서 오른쪽위

    // 베스트스코어
    GameObject bestScore; // 점수인지 글씨인지
    GameObject bestImage; // 이미지 gold좋은듯&&diamond 기본있는거
    GameObject bestScore2; // 인게임에서 나오는 baseImage(대체용)
    GameObject bestImage2; // bestImage붙인건데 이미지만 작게표시

    // 인게임 로고 부분
    GameObject calmeviaMergedTitle; // Calmevia Merged 글씨
    GameObject merged_logo; // 이미지인데 돋보기 모양

    // 파티클용
    GameObject boomp1;
    GameObject boomp2;

    // 인게임 스코어
    GameObject score;

    // 인게임 다이아 이미지
    GameObject diamondImage;
    // 인게임 다이아 카운트
    GameObject diamondCount;
    // 다이아 획득 시켜주는 버튼
    GameObject diamondBGButton;
    // 배경 이미지
    GameObject bg256;
    // 다이아 증감 이미지
    GameObject diamondAddCount;

    // 딜리트 버튼
    GameObject deleteButton;

    // 블록 3칸 버튼
    GameObject boompButton;

    private void Awake()
    {
        // The last instance to run Awake wins. A second copy in a scene replaces the first without
        // warning.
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

    /// <summary>
    /// This returns null until some instance has run Awake. Calls made from another object's Awake
    /// may see null, depending on script order.
    /// </summary>
    public static GameObjectManager GetInst()
    {
        return inst;
    }


    // ---------------------------------- 블록 오브젝트 ------------------------------------
    // -------------------------------------------------------------------------------------

    public void CalmeviaBlock(bool show)
    {
        // GameObject.Find only sees active objects. If CalmeviaBlock is inactive when this first runs,
        // Find returns null and the .gameObject access throws. Hiding it only works after it has
        // been looked up while it was still visible.
        if (calmeviaBlock == null) { calmeviaBlock = GameObject.Find("CalmeviaBlock").gameObject; }
        // The == null test uses Unity's overloaded equality, so a destroyed object (for example
        // after a scene reload) also counts as null. It is then looked up again instead of being
        // used stale.
        calmeviaBlock.SetActive(show);
    }
    public void NewBlock(bool show)
    {
        // Found scene-wide by name, so NewBlock must be active and not under an inactive parent
        // the first time.
        if (newBlock == null) { newBlock = GameObject.Find("NewBlock").gameObject; }
        newBlock.SetActive(show);
    }
    public void RotateGuide(bool show)
    {
        // RotateGuide must be active at its first lookup. Cache it before hiding it for the first
        // time.
        if (rotateGuide == null) { rotateGuide = GameObject.Find("RotateGuide").gameObject; }
        rotateGuide.SetActive(show);
    }

    // ---------------------------------- 버튼 오브젝트 ------------------------------------
    // -------------------------------------------------------------------------------------

    // 플레이버튼 1.인트로(기본있는것)
    public void PlayButton(bool show)
    {
        // transform.Find on Canvas also finds inactive children, so intro buttons can be cached
        // while hidden. Only Canvas itself must be active. The name must be a direct child of
        // Canvas, or a slash path, or the lookup returns null and the next access throws.
        if (playButton == null) { playButton = GameObject.Find("Canvas").transform.Find("PlayButton").gameObject; }
        playButton.SetActive(show);
    }
    // 사운드버튼 1.인트로(기본있는것)
    public void SoundButton(bool show)
    {
        if (soundButton == null) { soundButton = GameObject.Find("Canvas").transform.Find("SoundButton").gameObject; }
        soundButton.SetActive(show);
    }
    // 랭크버튼 1.인트로(기본있는것)
    public void RankButton(bool show)
    {
        if (rankButton == null) { rankButton = GameObject.Find("Canvas").transform.Find("RankButton").gameObject; }
        rankButton.SetActive(show);
    }
    // 여기까지 세개가 처음화면에서나오는 3개 버튼임
    // 홈버튼, 인게임에서 왼쪽아래
    public void HomeButton(bool show)
    {
        if (homeButton == null) { homeButton = GameObject.Find("Canvas").transform.Find("HomeButton").gameObject; }
        homeButton.SetActive(show);
    }
    // 리플레이버튼, 인게임에서 오른쪽아래
    public void ReplayButton(bool show)
    {
        if (replayButton == null) { replayButton = GameObject.Find("Canvas").transform.Find("ReplayButton").gameObject; }
        replayButton.SetActive(show);
    }
    // 광고버튼, 인게임에서 가운데
    public void MoniterButton(bool show)
    {
        if (moniterButton == null) { moniterButton = GameObject.Find("Canvas").transform.Find("MoniterButton").gameObject; }
        moniterButton.SetActive(show);
    }
    // 광고버튼, 광고를 광고버튼누르고 무료로 지우는 버튼
    public void AdsButton(bool show)
    {
        if (adsButton == null) { adsButton = GameObject.Find("Canvas").transform.Find("AdsButton").gameObject; }
        adsButton.SetActive(show);
    }
    // 일시정지버튼, 인게임에서 오른쪽위
    public void PauseButton(bool show)
    {
        if (pauseButton == null) { pauseButton = GameObject.Find("Canvas").transform.Find("PauseButton").gameObject; }
        pauseButton.SetActive(show);
    }

    // ------------------------------------ 베스트 오브젝트 --------------------------------
    // -------------------------------------------------------------------------------------

    // 점수인지 글씨인지
    public void BestScore(bool show)
    {
        if (bestScore == null) { bestScore = GameObject.Find("Canvas").transform.Find("BestScore").gameObject; }
        bestScore.SetActive(show);
    }
    // 이미지 gold좋은듯&&diamond 기본있는거
    public void BestImage(bool show)
    {
        if (bestImage == null) { bestImage = GameObject.Find("Canvas").transform.Find("BestImage").gameObject; }
        bestImage.SetActive(show);
    }
    // 인게임에서 나오는 baseImage(대체용)
    public void BestScore2(bool show)
    {
        if (bestScore2 == null) { bestScore2 = GameObject.Find("Canvas").transform.Find("BestScore2").gameObject; }
        bestScore2.SetActive(show);
    }
    // bestImage붙인건데 이미지만 작게표시
    public void BestImage2(bool show)
    {
        if (bestImage2 == null) { bestImage2 = GameObject.Find("Canvas").transform.Find("BestImage2").gameObject; }
        bestImage2.SetActive(show);
    }

    // ---------------------------------- Merged 오브젝트 -----------------------------------
    // -------------------------------------------------------------------------------------

    // Calmevia Merged 글씨
    public void CalmeviaMergedTitle(bool show)
    {
        if (calmeviaMergedTitle == null) { calmeviaMergedTitle = GameObject.Find("Canvas").transform.Find("CalmeviaMergedTitle").gameObject; }
        calmeviaMergedTitle.SetActive(show);
    }
    // 이미지인데 돋보기 모양
    public void Merged_Logo(bool show)
    {
        // Unlike the other title piece, merged_logo is looked up with GameObject.Find, not under
        // Canvas. So it must be active at its first lookup, and the name is matched in lowercase
        // as written.
        if (merged_logo == null) { merged_logo = GameObject.Find("merged_logo").gameObject; }
        merged_logo.SetActive(show);
    }

    // ------------------------------------- 스코어용 오브젝트 -------------------------------
    // -------------------------------------------------------------------------------------

    // 인게임 스코어
    public void Score(bool show)
    {
        // Score is found even while hidden. A rename in the scene only shows up as an exception
        // here, at the first call.
        if (score == null) { score = GameObject.Find("Canvas").transform.Find("Score").gameObject; }
        score.SetActive(show);
    }
    
    // 인게임 다이아 이미지
    public void DiamondImage(bool show)
    {
        if (diamondImage == null) { diamondImage = GameObject.Find("Canvas").transform.Find("DiamondImage").gameObject; }
        diamondImage.SetActive(show);
    }
    // 인게임 다이아 카운트
    public void DiamondCount(bool show)
    {
        if (diamondCount == null) { diamondCount = GameObject.Find("Canvas").transform.Find("DiamondCount").gameObject; }
        diamondCount.SetActive(show);
    }
    // 다이아 획득 시켜주는 버튼
    public void DiamondBGButton(bool show)
    {
        if (diamondBGButton == null) { diamondBGButton = GameObject.Find("Canvas").transform.Find("DiamondBGButton").gameObject; }
        diamondBGButton.SetActive(show);
    }
    // 배경 이미지
    public void BG256(bool show)
    {
        // BG256 is looked up under Canvas, so a background that is hidden at start can still be
        // shown later.
        if (bg256 == null) { bg256 = GameObject.Find("Canvas").transform.Find("BG256").gameObject; }
        bg256.SetActive(show);
    }
    // 다이아 증감 이미지
    public void DiamondAddCount(bool show)
    {
        if (diamondAddCount == null) { diamondAddCount = GameObject.Find("Canvas").transform.Find("DiamondAddCount").gameObject; }
        diamondAddCount.SetActive(show);
    }

    // 딜리트 버튼
    public void DeleteButton(bool show)
    {
        if (deleteButton == null) { deleteButton = GameObject.Find("Canvas").transform.Find("DeleteButton").gameObject; }
        deleteButton.SetActive(show);
    }

    // 블록 3칸 버튼
    public void BoompButton(bool show)
    {
        // If more than one Canvas child has this name, transform.Find returns whichever comes
        // first. That one is cached for good.
        if (boompButton == null) { boompButton = GameObject.Find("Canvas").transform.Find("BoompButton").gameObject; }
        boompButton.SetActive(show);
    }

    // ---------------------------------------- 파티클용 ------------------------------------
    // -------------------------------------------------------------------------------------

    public void Boomp1(bool show)
    {
        // The particle objects are found with GameObject.Find, so each must be active at first
        // use. Once cached, it can be hidden and shown again freely.
        if (boomp1 == null) { boomp1 = GameObject.Find("Boomp1").gameObject; }
        boomp1.SetActive(show);
    }
    public void Boomp2(bool show)
    {
        if (boomp2 == null) { boomp2 = GameObject.Find("Boomp2").gameObject; }
        boomp2.SetActive(show);
    }

    // -------------------------------------- 겟함수용 --------------------------------------
    // -------------------------------------------------------------------------------------

    // 블록 이미지
    public GameObject GetCalmeviaBlock()
    {
        // The same lookup as CalmeviaBlock(bool). It has the same rule: the object must be active at
        // the first call, or this throws.
        if (calmeviaBlock == null) { calmeviaBlock = GameObject.Find("CalmeviaBlock").gameObject; }
        return calmeviaBlock;
    }
    public GameObject GetNewBlock()
    {
        if (newBlock == null) { newBlock = GameObject.Find("NewBlock").gameObject; }
        return newBlock;
    }
    public GameObject GetRotateGuide()
    {
        if (rotateGuide == null) { rotateGuide = GameObject.Find("RotateGuide").gameObject; }
        return rotateGuide;
    }

    // 버튼
    public GameObject GetPlayButton() // 플레이버튼 1.인트로(기본있는것)
    {
        // The same lookup as PlayButton(bool). The returned object may be inactive, because Canvas
        // children are found either way.
        if (playButton == null) { playButton = GameObject.Find("Canvas").transform.Find("PlayButton").gameObject; }
        return playButton;
    }
    public GameObject GetSoundButton() // 사운드버튼 1.인트로(기본있는것)
    {
        if (soundButton == null) { soundButton = GameObject.Find("Canvas").transform.Find("SoundButton").gameObject; }
        return soundButton;
    }
    public GameObject GetRankButton() // 랭크버튼 1.인트로(기본있는것)
    {
        if (rankButton == null) { rankButton = GameObject.Find("Canvas").transform.Find("RankButton").gameObject; }
        return rankButton;
    }
    // 여기까지 세개가 처음화면에서나오는 3개 버튼임
    public GameObject GetHomeButton() // 홈버튼, 인게임에서 왼쪽아래
    {
        if (homeButton == null) { homeButton = GameObject.Find("Canvas").transform.Find("HomeButton").gameObject; }
        return homeButton;
    }
    public GameObject GetReplayButton() // 리플레이버튼, 인게임에서 오른쪽아래
    {
        if (replayButton == null) { replayButton = GameObject.Find("Canvas").transform.Find("ReplayButton").gameObject; }
        return replayButton;
    }
    public GameObject GetMoniterButton() // 광고버튼, 인게임에서 가운데
    {
        if (moniterButton == null) { moniterButton = GameObject.Find("Canvas").transform.Find("MoniterButton").gameObject; }
        return moniterButton;
    }
    public GameObject GetAdsButton() // 광고버튼, 광고를 광고버튼누르고 무료로 지우는 버튼
    {
        if (adsButton == null) { adsButton = GameObject.Find("Canvas").transform.Find("AdsButton").gameObject; }
        return adsButton;
    }
    public GameObject GetPauseButton() // 일시정지버튼, 인게임에서 오른쪽위
    {
        if (pauseButton == null) { pauseButton = GameObject.Find("Canvas").transform.Find("PauseButton").gameObject; }
        return pauseButton;
    }

    // 베스트스코어
    public GameObject GetBestScore() // 점수인지 글씨인지
    {
        if (bestScore == null) { bestScore = GameObject.Find("Canvas").transform.Find("BestScore").gameObject; }
        return bestScore;
    }
    public GameObject GetBestImage() // 이미지 gold좋은듯&&diamond 기본있는거
    {
        if (bestImage == null) { bestImage = GameObject.Find("Canvas").transform.Find("BestImage").gameObject; }
        return bestImage;
    }
    public GameObject GetBestScore2() // 인게임에서 나오는 baseImage(대체용)
    {
        if (bestScore2 == null) { bestScore2 = GameObject.Find("Canvas").transform.Find("BestScore2").gameObject; }
        return bestScore2;
    }
    public GameObject GetBestImage2() // bestImage붙인건데 이미지만 작게표시
    {
        if (bestImage2 == null) { bestImage2 = GameObject.Find("Canvas").transform.Find("BestImage2").gameObject; }
        return bestImage2;
    }

    // 인게임 로고 부분
    public GameObject GetCalmeviaMergedTitle() // Calmevia Merged 글씨
    {
        if (calmeviaMergedTitle == null) { calmeviaMergedTitle = GameObject.Find("Canvas").transform.Find("CalmeviaMergedTitle").gameObject; }
        return calmeviaMergedTitle;
    }
    public GameObject GetMerged_logo() // 이미지인데 돋보기 모양
    {
        // Like Merged_Logo(bool), this searches the whole scene and needs the object to be active
        // at the first call.
        if (merged_logo == null) { merged_logo = GameObject.Find("merged_logo").gameObject; }
        return merged_logo;
    }

    // 파티클용
    public GameObject GetBoomp1()
    {
        // This needs Boomp1 to be active at the first call, like Boomp1(bool).
        if (boomp1 == null) { boomp1 = GameObject.Find("Boomp1").gameObject; }
        return boomp1;
    }
    public GameObject GetBoomp2()
    {
        if (boomp2 == null) { boomp2 = GameObject.Find("Boomp2").gameObject; }
        return boomp2;
    }

    // 인게임 스코어
    public GameObject GetScore()
    {
        if (score == null) { score = GameObject.Find("Canvas").transform.Find("Score").gameObject; }
        return score;
    }

    // 인게임 다이아 이미지
    public GameObject GetDiamondImage()
    {
        if (diamondImage == null) { diamondImage = GameObject.Find("Canvas").transform.Find("DiamondImage").gameObject; }
        return diamondImage;
    }
    // 인게임 다이아 카운트
    public GameObject GetDiamondCount()
    {
        if (diamondCount == null) { diamondCount = GameObject.Find("Canvas").transform.Find("DiamondCount").gameObject; }
        return diamondCount;
    }
    // 다이아 획득 시켜주는 버튼
    public GameObject GetDiamondBGButton()
    {
        if (diamondBGButton == null) { diamondBGButton = GameObject.Find("Canvas").transform.Find("DiamondBGButton").gameObject; }
        return diamondBGButton;
    }
    // 배경 이미지
    public GameObject GetBG256()
    {
        if (bg256 == null) { bg256 = GameObject.Find("Canvas").transform.Find("BG256").gameObject; }
        return bg256;
    }
    // 다이아 증감 이미지
    public GameObject GetDiamondAddCount()
    {
        if (diamondAddCount == null) { diamondAddCount = GameObject.Find("Canvas").transform.Find("DiamondAddCount").gameObject; }
        return diamondAddCount;
    }

    // 딜리트 버튼
    public GameObject GetDeleteButton()
    {
        if (deleteButton == null) { deleteButton = GameObject.Find("Canvas").transform.Find("DeleteButton").gameObject; }
        return deleteButton;
    }

    // 블록 3칸 버튼
    public GameObject GetBoompButton()
    {
        if (boompButton == null) { boompButton = GameObject.Find("Canvas").transform.Find("BoompButton").gameObject; }
        return boompButton;
    }
}
