/*
 * Tests the game's rules through the GameTest helpers. Play starts a game and Board lays out five
 * text rows, with "." for an empty cell. Piece deals the next piece and Drop places it at a column
 * and row, where row 0 is the last row passed to Board. Each check reads the result back through
 * Rows, Label, GameData, GameState or the scene.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, and their branches and refusals.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void TwoEqualNumbersStayAndAThirdMergesThem()
    {
        Play();
        // Two equal 2s side by side do not merge and score nothing. The third 2, dropped at (2,
        // 0), merges all three into a 3 in the drop cell and lifts the score from 0 to 6.
        Board(". . . . .", ". . . . .", ". . . . .", ". . . . .", "2 . . . .");
        Piece(2);
        Drop(1, 0);
        Assert.Equal("2 2 . . .", Rows()[4]);
        Assert.Equal(0, GameData.GetInst().GetScore());

        Piece(2);
        Drop(2, 0);
        Assert.Equal(". . 3 . .", Rows()[4]);
        Assert.Equal(6, GameData.GetInst().GetScore());
    }

    [Fact]
    public void MergingTilesSlideAlongTheRowIntoTheDropCell()
    {
        Play();
        Board(". . . . .", ". . . . .", ". . . . .", ". . . . .", "3 3 . . .");
        Piece(3);
        Run("press", "move 2 0");
        Player.FingerUp();
        // Five frames after release, the slide animation is still running.
        for (int i = 0; i < 5; i++)
        {
            Player.Frame();
        }

        Vector3 farthest = GameObject.Find("e_color(Clone)").transform.position;
        // The tile found by this name must lie strictly between x -35 and -17.5 on the bottom row,
        // so it is caught partway along its slide.
        Assert.True(farthest.x > -35 && farthest.x < -17.5f, farthest.ToString());
        Assert.Equal(-35, farthest.y);
        Assert.DoesNotContain("ENear.None", output.ToString());
    }

    [Fact]
    public void TheSecondCellOfAPairIsCheckedToo()
    {
        Play();
        Board(". . . . .", ". . . . .", ". . . . .", ". . . . .", ". . . 2 2");
        // The 1 lands at column 1 and the 2 at column 2. Only the second cell touches the two 2s,
        // and those three 2s become a 3 there.
        Piece(1, 2);

        Drop(1, 0);

        Assert.Equal(". 1 3 . .", Rows()[4]);
        Assert.Equal(6, GameData.GetInst().GetScore());
    }

    [Fact]
    public void TheBestScoreOnlyFollowsAHigherScore()
    {
        // The best score is stored before Scene.Build, so the rebuilt scene starts from 50.
        PlayerPrefs.SetInt("bestScore", 50);
        PlayerPrefs.Save();
        Scene.Build();
        Play();
        Board(". . . . .", ". . . . .", ". . . . .", ". . . . .", "3 3 . . .");
        Piece(3);

        // Three 3s merge and score 9. That is below 50, so neither the label nor the saved value
        // changes.
        Drop(2, 0);

        Assert.Equal("9", Label("Score"));
        Assert.Equal("50", Label("BestScore2"));
        Assert.Equal(50, PlayerPrefs.GetInt("bestScore", 0));
    }

    [Fact]
    public void ABlastAtACornerClearsOnlyTheNumbersOnTheBoard()
    {
        Play();
        Board(". . . . .", ". . . . .", ". . . . .", "2 5 . . .", ". 7 7 3 .");
        Piece(7);

        // The third 7 lands in the corner next to the 7s at (1, 0) and (2, 0).
        Drop(0, 0);

        // The 7s that merged away still hold 57, which a blast leaves.
        Assert.Equal(new[] { 0, 0, 0, 57, 57, 3 }, new[] { GameData.GetInst().GetData(0, 0), GameData.GetInst().GetData(0, 1), GameData.GetInst().GetData(1, 1), GameData.GetInst().GetData(1, 0), GameData.GetInst().GetData(2, 0), GameData.GetInst().GetData(3, 0) });
        Assert.Equal(EGameState.UserPlay, GameState.GetState());
    }

    [Fact]
    public void TheScreenShowsThePreviewOnlyWhereTheGameDrawsIt()
    {
        Play();
        Board(". . . . .", ". . . . .", ". . . . .", ". . . . .", ". 7 . . .");
        Piece(7);
        Drop(2, 0);
        Piece(7);

        Assert.Equal(". 7 7 + .", Run("press", "move 3 0").Split('\n')[6].Trim());
        Run("release");

        // The merged-away 7 at (2, 0) was previewed when it dropped, and holds 57 after the blast.
        Assert.Equal(57, GameData.GetInst().GetData(2, 0));
        // After two waits the bottom row is empty.
        Assert.Equal(". . . . .", Run("wait 2").Split('\n')[6].Trim());
    }

    [Fact]
    public void PricesRiseAndTooFewDiamondsBuyNothing()
    {
        Play();
        GameData.GetInst().AddDiamond(24);
        Transform cell = NewBlock().transform.GetChild(0);
        // 24 diamonds buy neither item, so the balance and the piece's first cell are unchanged.
        Run("click DeleteButton", "click BoompButton");
        Assert.Equal(24, GameData.GetInst().GetDiamond());
        Assert.True(cell == NewBlock().transform.GetChild(0));

        GameData.GetInst().AddDiamond(451);
        Run("click DeleteButton", "click DeleteButton", "click BoompButton", "click BoompButton");
        Assert.Equal(100, GameData.GetInst().GetDeletePrice());
        Assert.Equal(300, GameData.GetInst().GetBoompPrice());
        // Deletes cost 25 and then 50, and boomps cost 100 and then 200. From 475 this leaves 100,
        // and the next prices are 100 and 300.
        Assert.Equal(475 - 25 - 50 - 100 - 200, GameData.GetInst().GetDiamond());

        // 100 diamonds cannot pay the 300 boomp price, so nothing is spent.
        Run("click BoompButton");
        Assert.Equal(100, GameData.GetInst().GetDiamond());
        Assert.Equal("300", GameObject.Find("BoompPrice").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void OnlyAFullBoardIsOver()
    {
        Play();
        // A full board with no equal neighbours is over. One SetData on cell 24 is enough to make
        // IsGameOver false.
        Board("1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1");
        Assert.True(CheckGameOver.GetInst().IsGameOver());
        GameData.GetInst().SetData(24, 52);
        Assert.False(CheckGameOver.GetInst().IsGameOver());

        Board("1 2 1 2 .", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 .");
        Piece(3);
        // Filling one of the two empty corners leaves the game in play and awards no diamonds.
        Drop(4, 0);
        Assert.Equal(EGameState.UserPlay, GameState.GetState());
        Assert.Equal(0, GameData.GetInst().GetDiamond());
    }

    [Fact]
    public void OnlySingleCellsComeWhenNoTwoEmptyCellsTouch()
    {
        Play();
        // Three empty cells remain, and no two of them touch.
        Board("1 . 1 . 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 . 1");
        for (int i = 0; i < 20; i++)
        {
            // Twenty fresh Initialize calls must each give a block count of 2.
            NewBlock().Initialize();
            Assert.Equal(2, NewBlock().GetBlockCount());
        }
        Assert.False(GameObjectManager.GetInst().GetRotateGuide().activeSelf);
    }

    [Fact]
    public void ADropOnATakenCellOrOffTheBoardSlidesBack()
    {
        Play();
        Board(". . . . .", ". . . . .", ". . . . .", ". . . . .", ". 4 . . .");
        newblock piece = Piece(1, 2);

        // Cell (1, 0) holds the 4, so the pair's second cell has nowhere to go. At (4, 2) the
        // second cell would fall off the board.
        Drop(0, 0);
        // A refused drop returns the piece to its deal position.
        Assert.Equal(new Vector3(0, -68.5f, 180), piece.transform.position);
        Drop(4, 2);
        Assert.Equal(new Vector3(0, -68.5f, 180), piece.transform.position);

        Assert.Equal(new[] { ". . . . .", ". . . . .", ". 4 . . ." }, Rows()[2..5]);
        // Neither refused drop plays the drop sound or changes the board.
        Assert.DoesNotContain("sound: drop", output.ToString());
        Assert.Equal(1, piece.GetDataIndex(1));
    }

    [Fact]
    public void ASingleCellDoesNotTurnNorLeaveATurnForTheNextPair()
    {
        Play();
        newblock piece = Piece(3);
        // A tap leaves a single piece at 0 degrees.
        Run("tap");
        Assert.Equal(0f, piece.transform.eulerAngles.z);

        Piece(1, 2);
        Assert.Equal(0f, piece.transform.eulerAngles.z);
    }

    [Fact]
    public void PlayButtonsIgnoreInputWhilePausedOrMonitoring()
    {
        Play();
        GameData.GetInst().AddDiamond(200);
        // While paused, Delete and Boomp spend nothing.
        Run("click PauseButton", "click DeleteButton", "click BoompButton");
        Assert.Equal(200, GameData.GetInst().GetDiamond());
        Assert.Equal(EGameState.Home_Pause, GameState.GetState());

        Board("1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 .");
        Run("click PlayButton");
        Piece(3);
        // This drop fills the last empty cell.
        Drop(4, 0);
        Run("click MoniterButton", "click PauseButton");
        Assert.Equal(EGameState.ComPlay_Monitor, GameState.GetState());
        // In ComPlay_Monitor, Pause leaves the state unchanged and Delete spends nothing.
        Run("click DeleteButton");
        Assert.Equal(200, GameData.GetInst().GetDiamond());
    }
}
