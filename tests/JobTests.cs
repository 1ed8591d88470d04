/*
 * Each test builds a fresh scene through GameTest, drives the game with the same command strings
 * the host reads ("wait", "click", "press", "move", "release", "tap"), then checks the game state,
 * the board rows, the UI labels and the captured console output. Sounds, ads, sign-in and
 * leaderboards show up only as lines the stubs print, such as "sound: drop", so those checks
 * search the output. The private GameOver helper at the end lays out a full board with no possible
 * merge, for tests that start from the game-over screen.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game offers the player, played through the host's scene and commands.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartShowsTheLogoThenTheTitle()
    {
        // Before any wait the screen begins with the logo; the "wait 1" below is what moves the
        // game on to the title.
        Assert.StartsWith("[Logo] background white, logo", Commands.Screen());

        Run("wait 1");

        Assert.Equal(EGameState.Home_First, GameState.GetState());
        Assert.True(Shown("PlayButton") && Shown("SoundButton") && Shown("RankButton") && Shown("BestScore") && Shown("CalmeviaMergedTitle"));
        Assert.False(Shown("PauseButton") || GameObjectManager.GetInst().GetMerged_logo().activeSelf);
    }

    [Fact]
    public void PlayShowsTheBoardAndAGrownPiece()
    {
        Play();

        Assert.Equal(EGameState.UserPlay, GameState.GetState());
        Assert.True(GameObjectManager.GetInst().GetCalmeviaBlock().activeSelf);
        // A new game should show zero score, zero best and zero diamonds, a delete price of 25 and
        // a bomb price of 100.
        Assert.Equal(new[] { "0", "0", "0", "25", "100" }, new[] { Label("Score"), Label("BestScore2"), Label("DiamondCount"), GameObject.Find("DeletePrice").GetComponent<UnityEngine.UI.Text>().text, GameObject.Find("BoompPrice").GetComponent<UnityEngine.UI.Text>().text });
        Assert.Equal(Vector3.one, NewBlock().transform.localScale);
        // Piece gives two child objects to each cell, so a count of 4 means a two-cell pair, and
        // the rotate guide should show for exactly that case.
        Assert.Equal(NewBlock().GetBlockCount() == 4, GameObjectManager.GetInst().GetRotateGuide().activeSelf);
    }

    [Fact]
    public void PlacingAPieceSetsItsNumbersAndDealsTheNext()
    {
        Play();
        // Piece(1, 2) deals until the piece has four children, then gives children 0 and 1 the
        // number 1 and children 2 and 3 the number 2.
        newblock piece = Piece(1, 2);

        Run("press", "move 2 2");
        // While the finger is still down over column 2, row 2, the pair's two cells are only
        // marked temporary; they become board data at the release.
        Assert.True(CalmeviaBlock.GetInst().IsTemp(2, 2) && CalmeviaBlock.GetInst().IsTemp(3, 2));
        Run("release");

        Assert.Equal(". . 1 2 .", Rows()[2]);
        Assert.Contains("sound: drop", output.ToString());
        // The placed piece is expected at this exact position once it is dropped, and play carries
        // on.
        Assert.Equal(new Vector3(0, -68.5f, 180), piece.transform.position);
        Assert.Equal(EGameState.UserPlay, GameState.GetState());
    }

    [Fact]
    public void TapTurnsAPairAQuarterClockwiseWithItsNumbersUpright()
    {
        Play();
        newblock piece = Piece(1, 2);

        // Each tap turns the pair 90 degrees clockwise, so its z angle reads 270, 180, 90 and then
        // 0 again. The second child of each cell stays at 0 throughout, which keeps the numbers
        // upright.
        foreach (float angle in new[] { 270f, 180f, 90f, 0f })
        {
            Run("tap");
            Assert.Equal(angle, piece.transform.eulerAngles.z);
            Assert.Equal(0f, piece.transform.GetChild(1).eulerAngles.z);
            Assert.Equal(0f, piece.transform.GetChild(3).eulerAngles.z);
        }
    }

    [Fact]
    public void ThreeEqualNumbersMergeIntoTheDroppedCellAndScore()
    {
        Play();
        // The strings run from row 4 at the top down to row 0, so the two 3s sit in columns 0 and
        // 1 of the bottom row.
        Board(". . . . .",
              ". . . . .",
              ". . . . .",
              ". . . . .",
              "3 3 . . .");
        Piece(3);

        // The single 3 lands in column 2 of row 0 and makes three 3s in a row. That gives a score
        // of 3 × 3 = 9, and the dropped cell is raised to 4.
        Drop(2, 0);

        Assert.Equal(". . 4 . .", Rows()[4]);
        Assert.Equal(9, GameData.GetInst().GetScore());
        Assert.Equal("9", Label("BestScore2"));
        // The new best reaches both the label and PlayerPrefs during the same drop, with no Save
        // call; GetInt reads the in-memory prefs.
        Assert.Equal(9, PlayerPrefs.GetInt("bestScore", 0));
        Assert.Equal(4, GameData.GetInst().GetMaxData());
        Assert.Contains("sound: complete", output.ToString());
        // Zero means every merge effect clone has been destroyed by the end of the release
        // command.
        Assert.Equal(0, Clones());
    }

    [Fact]
    public void ARaisedCellMergesAgainAndScoresEachMerge()
    {
        Play();
        Board(". . . . .",
              ". . . . .",
              ". . . . .",
              ". . 2 . .",
              "1 1 . 2 .");
        Piece(1);

        // The 1 joins the 1s in columns 0 and 1 and becomes a 2 in column 2 of row 0. That 2 then
        // meets the 2 above it and the 2 in column 3, and rises to 3.
        Drop(2, 0);

        // (3 x 1 + 3 x 2) x 2 merges.
        Assert.Equal(new[] { ". . . . .", ". . 3 . ." }, Rows()[3..5]);
        Assert.Equal(18, GameData.GetInst().GetScore());
    }

    [Fact]
    public void MergingSevensBlastsTheCellsAround()
    {
        Play();
        Board(". . . . .",
              ". . . . .",
              "1 2 3 4 5",
              "6 1 2 3 4",
              "7 7 . 5 1");
        Piece(7);

        // The 7 in column 2 of row 0 merges the three 7s, and the blast clears the cells next to
        // it: columns 1 to 3 of rows 0 and 1, plus the merged 7s. The 6 in column 0 and column 4
        // are outside that square. Row 2 is two rows up, so it is untouched.
        Drop(2, 0);
        Assert.Contains("sound: boom", output.ToString());
        // The blast is expected to finish only within this wait, so the rows are checked after it.
        Run("wait 2");

        Assert.Equal(new[] { "1 2 3 4 5", "6 . . . 4", ". . . . 1" }, Rows()[2..5]);
        Assert.Equal(EGameState.UserPlay, GameState.GetState());
        Assert.Null(GameObject.Find("blue"));
        Assert.Equal(0, Clones());
    }

    [Fact]
    public void ABoughtBombBlastsWhereItDrops()
    {
        Play();
        GameData.GetInst().AddDiamond(130);
        Board(". . . . .",
              ". . . . .",
              ". 1 2 3 .",
              ". 4 . 5 .",
              ". 6 1 2 .");

        Run("click BoompButton");
        // 130 − 100 leaves 30 diamonds, and each bomb doubles the next price, to 200.
        Assert.Equal(30, GameData.GetInst().GetDiamond());
        Assert.Equal("200", GameObject.Find("BoompPrice").GetComponent<UnityEngine.UI.Text>().text);
        // The cell data 8 marks the bought piece as the bomb.
        Assert.Equal(8, NewBlock().GetDataIndex(1));

        // Dropped at column 2, row 1, the bomb clears the 3×3 square of columns 1 to 3 and rows 0
        // to 2, which holds all eight filled cells.
        Drop(2, 1);

        Assert.Equal(new[] { ". . . . .", ". . . . .", ". . . . ." }, Rows()[2..5]);
        Assert.Contains("sound: boom", output.ToString());
    }

    [Fact]
    public void DeletePaysAndDealsANewPiece()
    {
        Play();
        GameData.GetInst().AddDiamond(30);
        Transform old = NewBlock().transform.GetChild(0);

        Run("click DeleteButton");

        // 30 − 25 leaves 5, and the delete price doubles to 50.
        Assert.Equal(5, GameData.GetInst().GetDiamond());
        Assert.Equal(50, GameData.GetInst().GetDeletePrice());
        // A destroyed object compares equal to null through UnityEngine.Object's equality, so this
        // checks that the old piece was destroyed.
        Assert.True(old == null);
        Assert.True(NewBlock().GetBlockCount() > 0);
        Assert.Null(GameObject.Find("e_blockdelete(Clone)"));
    }

    [Fact]
    public void AFullBoardWithNoMergeEndsTheGame()
    {
        Play();
        // The 1s and 2s alternate in a checkerboard, so no cell has an equal neighbour, and only
        // column 4 of row 0 is empty.
        Board("1 2 1 2 1",
              "2 1 2 1 2",
              "1 2 1 2 1",
              "2 1 2 1 2",
              "1 2 1 2 .");
        // A score of 125 is the amount the test expects to be paid out as 12 diamonds and shown as
        // "+12".
        GameData.GetInst().SetScore(125);
        Piece(3);

        // The 3 fills the last free cell next to two 2s, so nothing merges and the full board ends
        // the game.
        Drop(4, 0);

        Assert.Equal(EGameState.Home_GameOver, GameState.GetState());
        Assert.Equal(12, GameData.GetInst().GetDiamond());
        Assert.Contains("sound: gameover", output.ToString());
        Assert.Equal("+12", Label("DiamondAddCount"));
        foreach (string button in new[] { "HomeButton", "PlayButton", "SoundButton", "MoniterButton", "AdsButton", "RankButton" })
        {
            Assert.True(Shown(button), button);
        }
        Assert.False(Shown("ReplayButton"));
        Run("wait 1");
        // The diamond reward label should be hidden again one second later.
        Assert.False(Shown("DiamondAddCount"));
    }

    [Fact]
    public void MonitorShowsTheBoardAloneForFiveSeconds()
    {
        GameOver();

        Run("click MoniterButton");
        Assert.Equal(EGameState.ComPlay_Monitor, GameState.GetState());
        // Monitor mode hides the home buttons and leaves only the board on screen.
        Assert.False(Shown("HomeButton") || Shown("PlayButton") || Shown("AdsButton"));
        Assert.True(GameObjectManager.GetInst().GetCalmeviaBlock().activeSelf);

        // After this wait the game should be back on the game-over screen with its buttons.
        Run("wait 3");
        Assert.Equal(EGameState.Home_GameOver, GameState.GetState());
        Assert.True(Shown("HomeButton"));
    }

    [Fact]
    public void AnAdGivesDiamondsAndGoesBack()
    {
        Play();
        Run("click PauseButton", "click AdsButton");
        // An ad watched from the pause menu adds 20 diamonds and returns straight to play.
        Assert.Equal(EGameState.UserPlay, GameState.GetState());
        Assert.Equal(20, GameData.GetInst().GetDiamond());
        Assert.Contains("ad: played", output.ToString());

        GameOver();
        Run("click AdsButton");
        // An ad watched after game over stays on the game-over screen.
        Assert.Equal(EGameState.Home_GameOver, GameState.GetState());
    }

    [Fact]
    public void PauseStopsThePieceAndPlayResumes()
    {
        Play();
        Piece(1, 2);

        Run("click PauseButton");
        Assert.Equal(EGameState.Home_Pause, GameState.GetState());
        foreach (string button in new[] { "HomeButton", "PlayButton", "SoundButton", "ReplayButton", "AdsButton", "RankButton" })
        {
            Assert.True(Shown(button), button);
        }
        // While paused, the drag and release place nothing.
        Drop(0, 0);
        Assert.Equal(". . . . .", Rows()[4]);

        Run("click PlayButton");
        Assert.Equal(EGameState.UserPlay, GameState.GetState());
        // After resuming, the same drop places the held 1 2 pair in row 0.
        Drop(0, 0);
        Assert.Equal("1 2 . . .", Rows()[4]);
    }

    [Fact]
    public void HomeResetsTheGameAndShowsTheTitle()
    {
        Play();
        GameData.GetInst().AddDiamond(30);
        // The delete doubles the price to 50, so the check after Home shows that Home brings it
        // back to 25.
        Run("click DeleteButton");
        Board(". . . . .", ". . . . .", ". . . . .", ". . . . .", "1 2 . . .");
        GameData.GetInst().SetScore(40);

        Run("click PauseButton", "click HomeButton");

        Assert.Equal(EGameState.Home_First, GameState.GetState());
        Assert.Equal(". . . . .", Rows()[4]);
        Assert.Equal(0, GameData.GetInst().GetScore());
        Assert.Equal(25, GameData.GetInst().GetDeletePrice());
        // The score of 40 set before Home becomes the best score shown on the title.
        Assert.Equal("40", Label("BestScore"));
    }

    [Fact]
    public void ReplayAndPlayAfterGameOverStartAFreshGame()
    {
        Play();
        Board(". . . . .", ". . . . .", ". . . . .", ". . . . .", "1 2 . . .");
        Run("click PauseButton", "click ReplayButton");
        Assert.Equal(EGameState.UserPlay, GameState.GetState());
        Assert.Equal(". . . . .", Rows()[4]);

        GameOver();
        Run("click PlayButton");
        Assert.Equal(EGameState.UserPlay, GameState.GetState());
        // After the game-over board, both bottom rows should be empty again.
        Assert.Equal(new[] { ". . . . .", ". . . . ." }, Rows()[3..5]);
        Assert.Equal(0, GameData.GetInst().GetScore());
    }

    [Fact]
    public void SoundButtonSilencesTheGame()
    {
        Run("wait 1", "click SoundButton");
        Assert.Contains("SoundButton (sound off)", Commands.Screen());

        Run("click PlayButton");
        Drop(0, 0);
        // Once sound is off, not a single "sound:" line may appear, even though a piece was
        // dropped.
        Assert.DoesNotContain("sound:", output.ToString());

        Run("click PauseButton", "click SoundButton");
        Assert.Contains("SoundButton (sound on)", Commands.Screen());
    }

    [Fact]
    public void RankSignsInAndShowsTheBestScore()
    {
        Run("wait 1");
        // This score is what the Rank button should report to the board named BestScore.
        GameData.GetInst().SetScore(70);

        Run("click RankButton");

        Assert.Contains("sign-in: local player", output.ToString());
        Assert.Contains("leaderboard BestScore: local player 70", output.ToString());
    }

    [Fact]
    public void BestScoreAndDiamondsAreThereAfterQuitAndANewStart()
    {
        Play();
        Board(". . . . .", ". . . . .", ". . . . .", ". . . . .", "3 3 . . .");
        Piece(3);
        Drop(2, 0);
        Run("click PauseButton", "click AdsButton");
        // Commands.Run answers false for "quit". Save then writes the prefs file before the scene
        // is built again.
        Assert.False(Commands.Run("quit"));
        PlayerPrefs.Save();

        Scene.Build();
        Run("wait 1");
        // The best of 9 from the merge above and the 20 diamonds from the ad must both survive the
        // rebuild.
        Assert.Equal("9", Label("BestScore"));
        Run("click PlayButton");
        Assert.Equal("20", Label("DiamondCount"));
    }

    // The host program itself, fed on standard input.
    [Fact]
    public void BackEndsThePlayerAndSavesThePrefs()
    {
        // The host runs in its own temp folder, so its playerprefs.txt stays apart from the one
        // these tests delete and write.
        string folder = Directory.CreateTempSubdirectory().FullName;
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Host.dll"))
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process host = Process.Start(start);
        host.StandardInput.Write("wait 1\nclick PlayButton\nclick PauseButton\nclick AdsButton\nback\nwait 1\n");
        host.StandardInput.Close();
        string screen = host.StandardOutput.ReadToEnd();
        host.WaitForExit();

        // The output must end at the echoed "back", so the "wait 1" sent after it never runs.
        Assert.EndsWith("> back", screen.Trim());
        // Save writes key=value lines, so the 20 diamonds from the ad show up as diamond=20.
        Assert.Contains("diamond=20", File.ReadAllText(Path.Combine(folder, PlayerPrefs.file)));
    }

    [Fact]
    public void TheBackgroundScrollsAndSpritesSnapToPixelsAsTheyAreDrawn()
    {
        Vector3 start = GameObject.Find("Background").transform.position;
        GameObject probe = new GameObject("probe", typeof(SpriteRenderer), typeof(PixelSnap), typeof(SnapProbe));
        probe.GetComponent<SpriteRenderer>().sprite = new Sprite { pixelsPerUnit = 16 };
        probe.transform.position = new Vector3(1.01f, 2.02f, 5);
        // A renderer with no sprite is snapped too.
        GameObject blank = new GameObject("blank", typeof(SpriteRenderer), typeof(PixelSnap), typeof(SnapProbe));
        blank.transform.position = new Vector3(3.01f, 4.02f, 5);

        // A single frame with no waiting is enough to move the background and run the render
        // calls.
        Run("wait 0");

        Assert.NotEqual(start, GameObject.Find("Background").transform.position);
        // At 16 pixels per unit, 1.01 × 16 = 16.16 and 2.02 × 16 = 32.32 are expected to land on
        // pixels 16 and 32, which is (1, 2) in units.
        Assert.Equal(new Vector3(1, 2, 5), probe.GetComponent<SnapProbe>().drawnAt);
        // Once drawing is over, the true position is back to what was set.
        Assert.Equal(new Vector3(1.01f, 2.02f, 5), probe.transform.position);
        Assert.Equal(new Vector3(3, 4, 5), blank.GetComponent<SnapProbe>().drawnAt);
    }

    private void GameOver()
    {
        // Same game-over board as AFullBoardWithNoMergeEndsTheGame, but with the score left at its
        // default.
        Play();
        Board("1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 .");
        Piece(3);
        Drop(4, 0);
    }
}

/// <summary>
/// Drawn after the scene's PixelSnaps, so it sees where its own PixelSnap put it for the camera.
/// </summary>
public class SnapProbe : MonoBehaviour
{
    /// <summary>
    /// Holds the position seen during the last render pass, while the object's PixelSnap still has
    /// it snapped.
    /// </summary>
    public Vector3 drawnAt;

    void OnWillRenderObject()
    {
        drawnAt = transform.position;
    }
}
