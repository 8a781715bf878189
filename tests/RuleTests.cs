// The rules the jobs rest on: placement, line points, bombs, the hat threshold, the save format
// and Hard mode's refill.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so every test starts the app afresh in its own
/// temporary save folder.
/// </summary>
public class RuleTests {
	public RuleTests() {
		Play.Start();
	}

	[Fact]
	public void EveryTileOfAPlacementMustLieOnAnEmptyCellOfTheBoard() {
		Play.NewGame();
		Board board = Play.Board;
		// The assertions show a shape's first index runs along i and its second along j. So
		// `across` at i=9 needs i=10, and `{{1,1}}` at j=9 needs j=10; both fall off the board.
		int[,] across = { { 1 }, { 1 } };
		int[,] corner = { { 0, 1 }, { 1, 1 } };
		Assert.True(board.CheckMatrixCanFillInBoardWithIndex(across, new Vector2(8, 9)));
		Assert.False(board.CheckMatrixCanFillInBoardWithIndex(across, new Vector2(9, 0)));
		Assert.False(board.CheckMatrixCanFillInBoardWithIndex(new int[,] { { 1, 1 } }, new Vector2(0, 9)));
		Assert.False(board.CheckMatrixCanFillInBoardWithIndex(across, new Vector2(-1, 0)));
		Play.Fill(0, 0);
		Assert.False(board.CheckMatrixCanFillInBoardWithIndex(across, new Vector2(0, 0)));
		// `corner` has a 0 at [0,0], so its empty cell may lie over the filled cell (0,0).
		Assert.True(board.CheckMatrixCanFillInBoardWithIndex(corner, new Vector2(0, 0)));
		Assert.True(board.CheckBlockCanFillInBoard(Play.Shape(corner, 0, 0)));
		// `CheckBlockCanFillInBoard` judges a block by where it lies. At (9,5), `across` runs past
		// the edge; at (0,0), it overlaps the filled cell.
		Assert.False(board.CheckBlockCanFillInBoard(Play.Shape(across, 9, 5)));
		Assert.False(board.CheckBlockCanFillInBoard(Play.Shape(across, 0, 0)));
	}

	[Fact]
	public void ClearedLinesPayByTheTable() {
		Play.NewGame();
		int[,] square = { { 1, 1, 1 }, { 1, 1, 1 }, { 1, 1, 1 } };
		// The table gives the line points by the count of lines cleared, on top of the square's 9
		// tiles. For {2,1}, rows 0 and 1 and column 0 complete, so the expected score is 9 + 60 =
		// 69.
		int[] table = { 0, 10, 30, 60, 100, 150, 210 };
		// rows and columns beside a 3x3 square at the corner, filled so the square completes them
		foreach (int[] lines in new[] { new[] { 0, 0 }, new[] { 1, 0 }, new[] { 1, 1 }, new[] { 2, 1 }, new[] { 2, 2 }, new[] { 3, 2 }, new[] { 3, 3 } }) {
			Play.Board.Reset();
			for (int k = 0; k < lines[0]; k++) {
				for (int i = 3; i < 10; i++) Play.Fill(i, k);
			}
			for (int k = 0; k < lines[1]; k++) {
				for (int j = 3; j < 10; j++) Play.Fill(k, j);
			}
			Assert.Equal(9 + table[lines[0] + lines[1]], Play.Board.SetSelectedBlock(Play.Shape(square, 0, 0)));
		}
	}

	[Fact]
	public void AClearedBombPaysTenPerCountLeftAndCountsNoFurther() {
		Play.NewGame();
		for (int i = 1; i < 10; i++) Play.Fill(i, 0);
		Tile bomb = Play.Board.matrixFill[5, 0].GetComponent<Tile>();
		bomb.SetHaveBomb();
		NotificationCenter.DefaultCenter.PostNotification(null, "DecreaseBombCount");
		// One tile, one cleared row worth 10, and 80 for the bomb. The 80 is ten times the count
		// of 8 that is checked after the clear.
		Assert.Equal(1 + 10 + 80, Play.Board.SetSelectedBlock(Play.Shape(new int[,] { { 1 } }, 0, 0)));
		Assert.Equal(8, bomb.bombCount);
	}

	[Fact]
	public void AHatIsEarnedOncePerThousandPoints() {
		GameController game = Play.NewGame();
		// Any drop lifts the score past 1000. The second drop must not earn another hat, so the
		// count stays 4.
		game.pointsScored = 999;
		Play.Drop(Play.Blocks[0]);
		Play.Do("wait 2");
		Assert.Equal("4", game.textNumMagicHat.text);
		Play.Drop(Play.Blocks[0]);
		Play.Do("wait 2");
		Assert.Equal(4, Play.Data.numMagicHat);
	}

	[Fact]
	public void TheSaveRoundTripsAndADamagedOneGivesTheDefaults() {
		GameData data = Play.Data;
		data.isRated = true;
		data.isAdmobEnable = false;
		data.bestScored = 12;
		data.bestScoredBomb = 34;
		data.bestScoredHard = 56;
		data.numMagicHat = 7;
		data.isDayMode = true;
		data.currentSkinIndex = 3;
		data.isSoundOff = true;
		data.isMusicOff = true;
		SaveLoad.SaveGame();
		Assert.Equivalent(data, SaveLoad.LoadGame());
		string file = Path.Combine(Play.Folder, "savedGames.gd");
		byte[] bytes = File.ReadAllBytes(file);
		// Cutting off the last two bytes, or changing the second byte, must each make loading give
		// a fresh `GameData`.
		File.WriteAllBytes(file, bytes.Take(bytes.Length - 2).ToArray());
		Assert.Equivalent(new GameData(), SaveLoad.LoadGame());
		bytes[1] = (byte)'X';
		File.WriteAllBytes(file, bytes);
		Assert.Equivalent(new GameData(), SaveLoad.LoadGame());
	}

	[Fact]
	public void HardModeRefillsTheTrayAfterEveryDrop() {
		Play.NewGame("ButtonHardMode");
		Play.Drop(Play.Blocks[0]);
		// After a single drop, the tray is full again with three blocks.
		Assert.Equal(3, Play.Blocks.Count);
	}
}
