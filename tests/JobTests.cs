// One test for each job of the game, played through the example's scenes from the boot scene on.
using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit creates a new instance for every test, so the constructor's Play.Start gives each test a
/// fresh start from the boot scene.
/// </summary>
public class JobTests {
	public JobTests() {
		Play.Start();
	}

	/// <summary>
	/// Converts a world position to screen pixels for Play.Do's text commands. Invariant formatting
	/// keeps the decimal point a dot on any machine culture, so "touch x y" parses the same
	/// everywhere.
	/// </summary>
	static string Screen(GameObject go) {
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		return System.FormattableString.Invariant($"{p.x} {p.y}");
	}

	[Fact]
	public void StartSetsUpTheServicesAppliesTheSettingsShowsTheBannerAndSlidesTheMenuIn() {
		// The sound setting is saved first, so Restart has to read it back from the save.
		Play.Data.isSoundOff = true;
		SaveLoad.SaveGame();
		Play.Restart();
		Assert.NotNull(GlobalServices.googleAnalytics);
		Assert.False(AudioManager.AudioSource().enabled);
		Assert.False(AudioManager.AudioSourceButton().enabled);
		Assert.True(AudioManager.AudioSourceMusic().enabled);
		Assert.Contains("[ads] banner shown", Play.Output.ToString());
		// Precision 3 compares to three decimal places, which tolerates rounding from the slide-in
		// movement.
		Assert.Equal(400, Play.Find<CanvasMainMenu>("CanvasMainMenu").panelMain.transform.position.y, 3);
	}

	[Fact]
	public void PlayOpensTheGameInTheChosenModeWithItsBestScoreAndTheHats() {
		Play.Data.bestScoredBomb = 77;
		Play.Data.numMagicHat = 5;
		GameController game = Play.NewGame("ButtonBombMode");
		Assert.Equal(GameController.GameMode.Bomb, Play.Board.gameMode);
		// The lambda uses Object's bool conversion, so destroyed tiles count as absent as well as
		// null ones; all 100 cells of the 10 by 10 board must hold a live grid tile.
		Assert.Equal(100, Play.Board.matrix.Cast<GameObject>().Count(t => t));
		Assert.Equal(3, Play.Blocks.Count);
		Assert.Equal("77", game.textBestScore.text);
		Assert.Equal("5", game.textNumMagicHat.text);
	}

	[Fact]
	public void ADroppedBlockIsPlacedAndScoredOrGoesBackAndTheEmptyTrayRefills() {
		GameController game = Play.NewGame();
		// Play.Drop returns the number of tiles the block placed; that count is both the expected
		// "+n" text and the expected score.
		int tiles = Play.Drop(Play.Blocks[0]);
		Assert.Equal(tiles, Play.Board.matrixFill.Cast<GameObject>().Count(t => t));
		Assert.Equal("+" + tiles, game.textPointsAdd.text);
		// The scored text is checked only after a second of frames, while the "+n" text is checked
		// at once.
		Play.Do("wait 1");
		Assert.Equal(tiles.ToString(), game.textPointsScored.text);
		Assert.Equal(2, Play.Blocks.Count);

		GameObject block = Play.Blocks[0];
		// The test expects this drop point to be rejected: the block must slide back to its tray
		// spot and the score must stay unchanged.
		Play.Drag(block, new Vector3(0, -4.5f));
		Play.Do("wait 1");
		Assert.Equal(block.GetComponent<Block>().posInBlockList, block.transform.position);
		Assert.Equal(tiles, game.pointsScored);

		Play.Drop(Play.Blocks[0]);
		Play.Drop(Play.Blocks[0]);
		// Emptying the tray with the last two drops must refill it to three blocks.
		Assert.Equal(3, Play.Blocks.Count);

		// let go a little right of and below the bottom-right cells, a block still lands on them
		Block far = Play.Blocks[0].GetComponent<Block>();
		// i0 and j0 give the last placement at which the block still fits, so its far edge lies on
		// column 9 and row 9; for example, a 3 by 2 block gives i0 7 and j0 8.
		int i0 = 10 - far.matrix.GetLength(0), j0 = 10 - far.matrix.GetLength(1);
		// The release point lies 0.3 of a tile to the right of and below the block's centre over
		// that placement.
		Play.Drag(far.gameObject, Play.CentreOver(far, i0, j0) + new Vector3(0.3f, -0.3f) * Board.tileWidth);
		for (int i = 0; i < far.matrix.GetLength(0); i++) {
			for (int j = 0; j < far.matrix.GetLength(1); j++) {
				// Assert.Same requires the block's own tile objects to be moved into matrixFill,
				// not copies of them.
				if (far.matrix[i, j]) Assert.Same(far.matrix[i, j], Play.Board.matrixFill[i0 + i, j0 + j]);
			}
		}
	}

	[Fact]
	public void AFullRowAndColumnClearTheirTilesAndPayThirty() {
		GameController game = Play.NewGame();
		GameObject block = Play.Blocks[0];
		Block b = block.GetComponent<Block>();
		// The block matrix is indexed [column, row], the same order as the board, where row 9 is
		// the bottom row.
		int columns = b.matrix.GetLength(0), rows = b.matrix.GetLength(1);
		// the block lands at the bottom-left corner; column 0 and row 9 are filled around it
		for (int k = 0; k < 10; k++) {
			// With the block placed at row 10 - rows, its last row lands on board row 9, so only
			// the row 9 cells it leaves uncovered are filled; a block cell that is false still
			// needs a fill.
			if (k >= columns || !b.matrix[k, rows - 1]) Play.Fill(k, 9);
			// k stops at 8 because cell (0, 9) is handled by the row 9 line. Cells above the block
			// are filled, and the block's column 0 covers the rest: for rows 3, k 7 and 8 map to
			// block rows 0 and 1.
			if (k < 9 && (k < 10 - rows || !b.matrix[0, k - 10 + rows])) Play.Fill(0, k);
		}
		int tiles = block.Tiles();
		Play.DropAt(block, 0, 10 - rows);
		Play.Do("wait 1");
		Assert.Equal(tiles + 30, game.pointsScored);
		Assert.All(Enumerable.Range(0, 10), k => Assert.Null(Play.Board.matrixFill[k, 9]));
		Assert.All(Enumerable.Range(0, 10), k => Assert.Null(Play.Board.matrixFill[0, k]));
		// The names of the scene objects are checked as well, so the tile objects of row 9 and
		// column 0 must be gone, not just their matrix entries.
		Assert.DoesNotContain(Host.Objects, o => o.name.StartsWith("Tile Fill") && (o.name.EndsWith("- 9") || o.name.StartsWith("Tile Fill 0 ")));
	}

	[Fact]
	public void AHintRunsAfterTenIdleSecondsAndStopsWhenTheBlockIsTouched() {
		Play.NewGame();
		// The hint is checked on both sides of its start: no block is tweening after 8 seconds of
		// waiting, and exactly one is 1.5 seconds later.
		Play.Do("wait 8");
		Assert.DoesNotContain(Play.Blocks, b => b.GetComponent<iTween>());
		Play.Do("wait 1.5");
		GameObject hinted = Play.Blocks.Single(b => b.GetComponent<iTween>());
		// A block that was not hinted gives the resting scale the hinted one must return to.
		Vector3 scale = Play.Blocks.First(b => b != hinted).transform.localScale;
		Play.Do("touch " + Screen(hinted), "release " + Screen(hinted), "wait 1");
		Assert.Null(hinted.GetComponent<iTween>());
		Assert.Equal(scale, hinted.transform.localScale);
	}

	[Fact]
	public void GameOverShowsTheScoreKeepsTheBestAndOffersRestartAndHome() {
		GameController game = Play.NewGame();
		int points = Play.Drop(Play.Blocks[0]);
		Play.Do("wait 1");
		LeaveNoMove();
		Assert.Equal(GameController.GameState.GameOver, game.gameState);
		// The "(Clone)" suffix comes from Instantiate, so the game-over canvas is found by its
		// cloned name.
		CanvasGameOver over = Play.Find<CanvasGameOver>("CanvasGameOver(Clone)");
		Assert.Equal("OutOfMoves", over.imageMessage.sprite.name);
		Assert.Equal(points.ToString(), over.textFinalPoints.text);
		Assert.Equal(points, Play.Data.bestScored);
		// No interstitial after the first game over; the test expects one only after the second,
		// at 880.
		Assert.DoesNotContain("[ads] interstitial shown", Play.Output.ToString());

		Play.Do("tap RestartGame", "wait 1");
		Assert.Equal(GameController.GameState.Playing, game.gameState);
		Assert.Equal(0, game.pointsScored);
		Assert.Null(GameObject.Find("CanvasGameOver(Clone)"));
		LeaveNoMove();
		Assert.Contains("[ads] interstitial shown", Play.Output.ToString());
		Play.Do("tap BackToHome", "wait 1");
		Assert.NotNull(GameObject.Find("CanvasMainMenu"));
	}

	// Fills the board but its diagonal, so that only a single tile would fit, then touches a block.
	static void LeaveNoMove() {
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 10; j++) {
				if (i != j && !Play.Board.matrixFill[i, j]) Play.Fill(i, j);
			}
		}
		Assert.DoesNotContain(Play.Blocks, b => b.Tiles() == 1);
		Play.Do("touch " + Screen(Play.Blocks[0]), "release " + Screen(Play.Blocks[0]), "wait 4");
	}

	[Fact]
	public void BombModeBringsABombEveryFifthDropThatCountsDownWarnsAndExplodes() {
		Play.NewGame("ButtonBombMode");
		// a fifth drop that clears the last tiles leaves none for a bomb, and the game goes on
		for (int k = 0; k < 4; k++) Play.Drop(Play.Blocks[0]);
		// Destroy only takes effect at the end of the frame, so the matrix entries are cleared at
		// once by hand.
		foreach (GameObject tile in Play.Board.matrixFill) Object.Destroy(tile);
		System.Array.Clear(Play.Board.matrixFill, 0, 100);
		Block last = Play.Blocks[0].GetComponent<Block>();
		int rows = last.matrix.GetLength(1);
		for (int i = 0; i < 10; i++) {
			for (int j = 10 - rows; j < 10; j++) {
				// Fills the bottom rows except the cells the last block will cover, so dropping it
				// completes all of them and empties the board.
				if (i >= last.matrix.GetLength(0) || !last.matrix[i, j - 10 + rows]) Play.Fill(i, j);
			}
		}
		Play.DropAt(last.gameObject, 0, 10 - rows);
		Assert.All(Play.Board.matrixFill.Cast<GameObject>(), t => Assert.Null(t));
		Play.Do("wait 1");

		for (int k = 0; k < 5; k++) Play.Drop(Play.Blocks[0]);
		// Single fails the test unless exactly one board tile carries a bomb after the next five
		// drops.
		Tile bomb = Play.Board.matrixFill.Cast<GameObject>().Where(t => t).Select(t => t.GetComponent<Tile>()).Single(t => t.isHaveBomb);
		Transform bombObject = bomb.transform.Find("Bomb(Clone)");
		Text count = bombObject.GetComponent<Bomb>().textBombCount;
		Play.Drop(Play.Blocks[0]);
		Assert.Equal("8", count.text);
		// The test expects five countdown notifications, posted directly without waiting, to turn
		// the count red and show the warning; three more then end the game by explosion.
		for (int k = 0; k < 5; k++) NotificationCenter.DefaultCenter.PostNotification(null, "DecreaseBombCount");
		Assert.Equal(Color.red, count.color);
		Assert.True(bombObject.Find("BombWarning").gameObject.activeSelf);
		for (int k = 0; k < 3; k++) NotificationCenter.DefaultCenter.PostNotification(null, "DecreaseBombCount");
		Play.Do("wait 3");
		Assert.Equal("BombExploded", Play.Find<CanvasGameOver>("CanvasGameOver(Clone)").mainImage.sprite.name);
	}

	[Fact]
	public void DroppingOnTheHatSpendsOneForASmallBlockOrOpensTheBuyScreen() {
		GameController game = Play.NewGame();
		GameObject block = Play.Blocks[0];
		Play.Drag(block, game.hatBounds.transform.position);
		Assert.Equal("2", game.textNumMagicHat.text);
		Block small = Play.Blocks[0].GetComponent<Block>();
		Assert.NotSame(block, small.gameObject);
		// The matrix bounds of the replacement block cover at most two cells, so its shape has at
		// most two tiles.
		Assert.True(small.matrix.GetLength(0) * small.matrix.GetLength(1) <= 2);

		Play.Data.numMagicHat = 0;
		block = Play.Blocks[1];
		Play.Drag(block, game.hatBounds.transform.position);
		Play.Do("wait 1");
		Assert.NotNull(GameObject.Find("CanvasBuyMagicHat(Clone)"));
		// With no hats left, the dropped block must go back to its tray spot while the buy screen
		// opens.
		Assert.Equal(block.GetComponent<Block>().posInBlockList, block.transform.position);
	}

	[Fact]
	public void TheBuyScreenGetsUnpaidAnswersAndShowsTheTwoPageTutorial() {
		GameController game = Play.NewGame();
		// paidInTests is not set here, so the store logs each purchase as unpaid and hats and ads
		// stay as they were.
		Play.Do("tap ShowCanvasBuyMagicHat", "wait 1", "tap ButtonBuyMagicHat", "tap ButtonNoAds");
		Assert.Contains("[store] blockpuzzle.3_magic_hats: not paid", Play.Output.ToString());
		Assert.Contains("[store] blockpuzzle.removead: not paid", Play.Output.ToString());
		Assert.Equal("3", game.textNumMagicHat.text);
		Assert.True(Play.Data.isAdmobEnable);
		Play.Do("tap ButtonQuestion", "wait 1", "tap ButtonNextPage");
		CanvasMagicHatTutorial tutorial = Play.Find<CanvasMagicHatTutorial>("CanvasMagicHatTutorial(Clone)");
		Assert.Equal("2/2", tutorial.textPage.text);
		Assert.True(tutorial.textContent2.gameObject.activeSelf);
		Play.Do("tap ButtonNextPage", "wait 1");
		Assert.Null(GameObject.Find("CanvasMagicHatTutorial(Clone)"));
		Play.Do("tap ButtonBack", "wait 1");
		Assert.Null(GameObject.Find("CanvasBuyMagicHat(Clone)"));
	}

	[Fact]
	public void PauseTogglesSoundAndMusicAndResumesRestartsOrGoesHome() {
		GameController game = Play.NewGame();
		Play.Drop(Play.Blocks[0]);
		// "ToogleSound" and "ToogleMusic" are tapped by these exact names, spelling included.
		Play.Do("tap PauseGame", "wait 1", "tap ToogleSound", "tap ToogleMusic");
		Assert.Equal(GameController.GameState.Pause, game.gameState);
		Assert.False(AudioManager.AudioSource().enabled);
		Assert.False(AudioManager.AudioSourceMusic().enabled);
		Assert.Equal("SoundOff", Play.Find<CanvasPause>("CanvasPause(Clone)").imgButtonToogleSound.sprite.name);
		Play.Do("tap HidePanelMain", "wait 1");
		Assert.Equal(GameController.GameState.Playing, game.gameState);
		Play.Do("tap PauseGame", "wait 1", "tap RestartGame", "wait 1");
		Assert.Equal(0, game.pointsScored);
		Assert.Equal(GameController.GameState.Playing, game.gameState);
		Assert.DoesNotContain(Play.Board.matrixFill.Cast<GameObject>(), t => t);
		Play.Do("tap PauseGame", "wait 1", "tap BackToHome", "wait 1");
		Assert.NotNull(GameObject.Find("CanvasMainMenu"));
	}

	[Fact]
	public void SkinsArePickedInSettingsOrNextInGameAndDayNightChangesTheCamera() {
		Color night = Camera.main.backgroundColor;
		Play.Do("tap ButtonToogleDayNight");
		Assert.True(Play.Data.isDayMode);
		Assert.NotEqual(night, Camera.main.backgroundColor);
		Play.Do("tap ButtonSettings", "wait 1", "tap ButtonSelect2");
		Assert.Equal("Jelly", ThemeModeController.currentSkin.blockName);
		Play.Do("tap ButtonBack");
		Assert.Null(GameObject.Find("CanvasSelectSkin(Clone)"));
		Play.NewGame();
		Play.Do("tap ChangeToNextSkin");
		Assert.Equal(3, Play.Data.currentSkinIndex);
		Assert.Equal("WoodGridD", Play.Board.matrix[0, 0].GetComponent<SpriteRenderer>().sprite.name);
		Play.Drop(Play.Blocks[0]);
		// After a drop every board cell must still show the new skin's grid sprite, including
		// cells that were emptied and refreshed.
		Assert.All(Play.Board.matrix.Cast<GameObject>(), t => Assert.Equal("WoodGridD", t.GetComponent<SpriteRenderer>().sprite.name));
	}

	[Fact]
	public void TheMenuOpensTheLeaderboardTheRatingAndRemoveAds() {
		Play.Do("tap ButtonLeader", "tap ButtonRate", "tap ButtonNoAds");
		Assert.Contains("[social] leaderboard", Play.Output.ToString());
		Assert.Contains("[url] market://details?id=", Play.Output.ToString());
		Assert.Contains("[store] blockpuzzle.removead: not paid", Play.Output.ToString());
		Play.Data.isAdmobEnable = false;
		Play.Do("tap ButtonNoAds", "wait 1");
		Assert.NotNull(GameObject.Find("CanvasDidRemoveAds(Clone)"));
	}

	[Fact]
	public void SettingsScoresAndHatsAreSavedOnPauseAndQuitAndReadOnTheNextStart() {
		Play.Data.isMusicOff = true;
		Play.Data.bestScoredHard = 42;
		Play.Data.currentSkinIndex = 1;
		// The values set above reach the save only through the pause sent to the scripts;
		// Play.Start with the same folder then reads them back.
		Play.Do("pause");
		Play.Start(Play.Folder);
		Assert.False(AudioManager.AudioSourceMusic().enabled);
		Assert.Equal(42, Play.Data.bestScoredHard);
		Assert.Equal("Flat", ThemeModeController.currentSkin.blockName);
		Play.Data.numMagicHat = 9;
		Play.Restart();
		// The hat count, set after that save, must also survive Restart.
		Assert.Equal(9, Play.Data.numMagicHat);
	}

	[Fact]
	public void ComingBackMidDragReturnsTheBlockAndShowsAnInterstitial() {
		Play.NewGame();
		GameObject block = Play.Blocks[0];
		Vector3 scale = block.transform.localScale;
		// The block is moved off its spot mid-drag; the app then pauses and resumes before the
		// touch ever ends.
		Play.Do("touch " + Screen(block), "move 240 500", "pause", "resume");
		Assert.Equal(block.GetComponent<Block>().posInBlockList, block.transform.position);
		Assert.Equal(scale, block.transform.localScale);
		Play.Do("pause", "resume");
		Assert.Contains("[ads] interstitial shown", Play.Output.ToString());
	}

	[Fact]
	public void PaidPurchasesRemoveAdsAndAddThreeHatsOnScreenOrToTheSave() {
		// From here on, purchases complete as paid, so ads are removed at once and three hats are
		// added to the starting three.
		StoreInventory.paidInTests = true;
		Play.Do("tap ButtonNoAds");
		Assert.False(Play.Data.isAdmobEnable);
		StoreInventory.BuyItem(InAppAssets.THREE_MAGIC_HATS);
		Assert.Equal(6, Play.Data.numMagicHat);
		GameController game = Play.NewGame();
		Play.Do("tap ShowCanvasBuyMagicHat", "wait 1", "tap ButtonBuyMagicHat");
		// Bought during a game, the hats reach the on-screen count directly, three more than the
		// six saved.
		Assert.Equal("9", game.textNumMagicHat.text);
		Play.Do("pause", "resume", "pause", "resume");
		// With ads removed, two pause and resume cycles must show no interstitial.
		Assert.DoesNotContain("[ads] interstitial shown", Play.Output.ToString());
	}
}
