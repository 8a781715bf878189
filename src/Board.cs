/*
 * Keeps a 10 by 10 grid for a block-dropping game: matrix holds the background cells that
 * InitBoard builds from two sample tiles, and matrixFill holds the block tiles placed on them.
 * When a block is dropped, GetTopLeftIndexOfBlock turns the world position of its top-left tile
 * into a cell index, and CheckBlockCanFillInBoardWithIndex tests bounds and free cells.
 * SetSelectedBlock then moves the tiles into matrixFill and CheckFillRowsAndColumns clears full
 * lines with animations and returns the score. Drop previews swap background sprites and save the
 * old ones so they can be restored. InitBoard must run first, since it allocates both arrays and
 * the preview list.
 */
using UnityEngine;
using System.Collections;

public class Board : MonoBehaviour {
	/// <summary>
	/// Only Bomb mode is checked here, in SetSelectedBlock, to decide whether drops spawn bombs.
	/// </summary>
	public GameController.GameMode gameMode;

	/// <summary>
	/// Two placed sample tiles give the first cell's position and the tile size, and their
	/// horizontal distance gives the gap; InitBoard destroys both once it has measured them.
	/// </summary>
	public GameObject sampleTile1;
	public GameObject sampleTile2;
	public RectTransform boardBgrRT;
	/// <summary>
	/// Background cells, indexed [column, row] with row 0 at the top.
	/// </summary>
	public GameObject[,] matrix;
	/// <summary>
	/// Placed block tiles on the same [column, row] indexing as matrix; a null entry is an empty
	/// cell, and the fit tests read only this array.
	/// </summary>
	public GameObject[,] matrixFill;

	public float boardWidth = 0;
	public float boardHeight = 0;

	Bounds cameraBounds;
	/// <summary>
	/// Both arrays are sized from these in InitBoard.
	/// </summary>
	private int matrixWidth = 10;
	private int matrixHeight = 10;

	/// <summary>
	/// Counts successful drops in bomb mode; it restarts at 5 and in Reset.
	/// </summary>
	private int bombGenerateCount = 0;

	/// <summary>
	/// Static, so every script reads the cell size and gap measured by the last InitBoard; width
	/// and height are set equal.
	/// </summary>
	public static float tileWidth = 0;
	public static float tileHeight = 0;
	public static float padding = 0;

	public GameObject tilePrefab;
	/// <summary>
	/// Moved onto the centre of the dragged block's top-left tile each time an index is computed,
	/// as a visible marker.
	/// </summary>
	public GameObject testTile;

	/// <summary>
	/// Background cells now showing a drop preview; highlightedSprites maps each of them to the
	/// sprite it had before, so ClearHighlightedTiles can put it back.
	/// </summary>
	public ArrayList highlightedTiles;
	Hashtable highlightedSprites = new Hashtable ();

	AudioSource audioSourceFill1;
	AudioSource audioSourceFill2;

	/// <summary>
	/// Two sources let both clips of a line-clear sound play at once; they exist only after Start,
	/// which PlayFillLineSoundWithNumLines relies on.
	/// </summary>
	void Start () {
		audioSourceFill1 = gameObject.AddComponent<AudioSource> ();
		audioSourceFill1.playOnAwake = false;

		audioSourceFill2 = gameObject.AddComponent<AudioSource> ();
		audioSourceFill2.playOnAwake = false;
	}
	
	/// <summary>
	/// Must run before any other board method, because it allocates matrix, matrixFill and
	/// highlightedTiles.
	/// </summary>
	public void InitBoard (float expectedBoardHeight) {
		matrix = new GameObject[matrixWidth, matrixHeight];
		matrixFill = new GameObject[matrixWidth, matrixHeight];
		highlightedTiles = new ArrayList ();

		cameraBounds = Utilities.OrthographicBounds ();

		boardHeight = expectedBoardHeight;
		// The background is scaled to the smaller of 90% of the camera width and the given height;
		// for a camera 6 units wide and a height of 5, tempWidth is 5.4 and width is 5.
		float tempWidth = cameraBounds.size.x * 0.9f;
		float width = Mathf.Min (tempWidth, expectedBoardHeight);
		boardBgrRT.transform.localScale = Vector3.one * (width / boardBgrRT.rect.size.x);

		sampleTile1.transform.SetParent (transform);
		sampleTile2.transform.SetParent (transform);
		RectTransform tr1 = sampleTile1.GetComponent<RectTransform>();
		RectTransform tr2 = sampleTile2.GetComponent<RectTransform>();
		// Tiles are square, sized from the sample's rect width times its scale.
		tileWidth = tileHeight = tr1.rect.size.x * sampleTile1.transform.localScale.x;
		// The gap is the distance between the two samples' centres minus one tile; samples 1.1
		// apart with 1-unit tiles give a padding of 0.1.
		padding = Mathf.Abs(Mathf.Abs (tr1.transform.position.x - tr2.transform.position.x) - tileWidth);

		float curY = sampleTile1.transform.position.y;
		
		// Rows go downward from the first sample's y and columns go rightward from its x, so cell
		// [0, 0] sits where sampleTile1 was.
		for (var i = 0; i < matrixHeight; i++) {
			float curX = sampleTile1.transform.position.x;
			for (var j = 0; j < matrixWidth; j++) {
				GameObject tile = Instantiate (tilePrefab, new Vector3(curX, curY), gameObject.transform.rotation) as GameObject;
				tile.name = "Tile Bgr " + j + " - "+ i;
				tile.GetComponent<SpriteRenderer>().sortingLayerName = "Board";
				tile.GetComponent<SpriteRenderer>().sortingOrder = 2;
				tile.GetComponent<SpriteRenderer>().color = Utilities.getColorFromRGBA (255, 255, 255, 150);
				tile.transform.parent = gameObject.transform;

				// The scale is measured from the prefab's own sprite before the next lines clear
				// it; with no sprite the bounds would be zero.
				float requiredScaleToFillTile = tileWidth/tile.GetComponent<Renderer>().bounds.size.x;
				tile.transform.localScale = Vector3.one * requiredScaleToFillTile;

				tile.GetComponent<SpriteRenderer>().sprite = null;
				// The inner index j is the column, so it comes first.
				matrix [j, i] = tile;
				// position for next tile
				curX += tileWidth + padding;
			}
			curY -= tileHeight + padding;
		}

		// The samples are removed only after every cell has been placed from their positions.
		Destroy(sampleTile1);
		Destroy(sampleTile2);
	}

	/// <summary>
	/// Empties the fill grid for a new game by destroying each placed tile, forgets the preview
	/// list, picks new shape colours and restarts the bomb counter.
	/// </summary>
	public void Reset() {
		for (int i = 0; i < matrixFill.GetLength (0); i++) {
			for (int j = 0; j < matrixFill.GetLength (1); j++) {
				GameObject tile = matrixFill[i, j];
				Destroy(tile);
				matrixFill [i, j] = null;
			}
		}
		highlightedTiles.Clear ();

		BlockRandomData.RandomShapeColors ();
		bombGenerateCount = 0;
	}

	/// <summary>
	/// Applies the current skin: background cells get its background sprite and colour, while
	/// placed tiles get only its block sprite, so their colours stay. Empty cells are skipped.
	/// </summary>
	public void UpdateSkin() {
		for (int i = 0; i < matrix.GetLength (0); i++) {
			for (int j = 0; j < matrix.GetLength (1); j++) {
				GameObject tile = matrix [i, j];
				if(tile) {
					tile.GetComponent<SpriteRenderer>().sprite = ThemeModeController.currentSkin.GetBgrSprite();
					tile.GetComponent<SpriteRenderer>().color = ThemeModeController.currentSkin.GetBgrColor();
				}
			}
		}
		for (int i = 0; i < matrixFill.GetLength (0); i++) {
			for (int j = 0; j < matrixFill.GetLength (1); j++) {
				GameObject tile = matrixFill [i, j];
				if(tile) {
					tile.GetComponent<SpriteRenderer>().sprite = ThemeModeController.currentSkin.GetBlockSprite();
				}
			}
		}
	}

	/// <summary>
	/// Out-of-range indexes count as not empty, so the fit tests reject cells beyond the edge
	/// through this same call.
	/// </summary>
	public bool CheckTileIsEmpty(int i, int j) {
		if (i >= 0 && i < matrixFill.GetLength (0) && j >=0 && j < matrixFill.GetLength (1)) {
			GameObject tile = matrixFill [i, j];
			if (tile == null) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Takes over a block tile: it reparents the tile to the board, moves it onto the cell's
	/// background and records it in matrixFill. Out-of-range indexes are ignored and the tile stays
	/// where it was.
	/// </summary>
	public void SetTileSelected(GameObject tile, int i, int j) {
		if (i >= 0 && i < matrixFill.GetLength (0) && j >=0 && j < matrixFill.GetLength (1)) {
			matrixFill [i, j] = tile;
			GameObject tileBgr = matrix [i, j];
			tile.transform.parent = transform;
			tile.GetComponent<SpriteRenderer>().sortingLayerName = "BoardFill";
			tile.name = "Tile Fill " + i + " - "+ j;
			tile.transform.position = tileBgr.transform.position;
		}
	}

	//find Top Left tile of a block
	public Vector2 GetTopLeftIndexOfBlock(GameObject block) {
		// The result can be negative or past the edge when the block is off the board; the
		// callers' bounds checks turn that into a failed fit.
		Block blockObj = block.GetComponent<Block>();
		//debug a tile in matrix with width = tilewidth, height = tileheight
		Rect rect = blockObj.getTopLeftTileRect ();
		testTile.transform.position = rect.center;

		//Canculate index from center
		Vector3 centerPoint = rect.center;
		GameObject topLeftTileBgr = matrix [0, 0];
		// Top-left corner of cell [0, 0], half a tile left of and above its centre; tileWidth
		// serves for both offsets because cells are square.
		Vector3 cornerPoint = new Vector3 (topLeftTileBgr.transform.position.x - tileWidth / 2, topLeftTileBgr.transform.position.y + tileWidth / 2);
		Vector3 direction = centerPoint - cornerPoint;
		// Floor maps the centre of the block's top-left tile to a cell, one cell per tile and gap;
		// for example, an offset of 2.4 cells right and 0.7 down gives cell (2, 0).
		int iIndex = (int) Mathf.FloorToInt (direction.x / (tileWidth + padding));
		int jIndex = (int) Mathf.FloorToInt (-direction.y / (tileHeight + padding));
		return new Vector2 (iIndex, jIndex);
	}

	/// <summary>
	/// The old preview is cleared first, so its sprites are restored before
	/// HighlightForSelectedBlock saves the current ones; otherwise the saved originals would be
	/// preview sprites. A failed fit leaves no preview.
	/// </summary>
	public bool CheckBlockIsValid(GameObject block, bool highlight) {
		bool result = CheckBlockCanFillInBoard(block);
		if (highlight) {
			ClearHighlightedTiles ();
			if (result)
				HighlightForSelectedBlock (block);
		}
		return result;
	}

	// test all plates of board if it can fill with matrix
	public bool CheckMatrixCanFillInBoard(int[,] matrix) {
		// Tries every cell as the top-left corner and stops at the first fit; returns false for a
		// shape that fits nowhere.
		for (var i = 0; i < matrixFill.GetLength(0); i++) {
			for (var  j = 0; j < matrixFill.GetLength(1); j++) {
				if (CheckMatrixCanFillInBoardWithIndex(matrix, new Vector2(i, j))) {
					return true;
				}
			}
		}
		return false;
	}

	// test if block can fill in this position in matrix
	public bool CheckMatrixCanFillInBoardWithIndex(int[,] matrix, Vector2 topLeftIndex) {
		// Nonzero entries are the shape's occupied cells; zero entries may overlap filled cells.
		int i = (int) topLeftIndex.x;
		int j = (int) topLeftIndex.y;
		if (i >= 0 && i < matrixFill.GetLength(0) && j >= 0 && j < matrixFill.GetLength(1)) {
			// The shape's far corner must lie on the board: a 3-wide shape fits at column 7 (7 + 3
			// - 1 = 9) but not at column 8 (10).
			if ((i + matrix.GetLength(0)-1) < matrixFill.GetLength(0) && (j + matrix.GetLength(1)-1) < matrixFill.GetLength(1)) {
				bool passed = true;
				for (i = 0; i < matrix.GetLength(0); i++) {
					for (j = 0; j < matrix.GetLength(1); j++) {
						int tileValue = matrix[i, j];
						if (tileValue != 0) {
							int curI = (int) topLeftIndex.x + i;
							int curJ = (int) topLeftIndex.y + j;
							if (!CheckTileIsEmpty(curI, curJ)) {
								passed = false;
								// break leaves only the inner loop, but passed stays false, so the
								// result is still false.
								break;
							}
						}
					}
				}
				return passed;
			}
		}
		return false;
	}

	// test if block can fill in this position
	public bool CheckBlockCanFillInBoard(GameObject block) {
		if (block == null) {
			return false;
		}
		Vector2 topLeftIndex = GetTopLeftIndexOfBlock(block);
		return CheckBlockCanFillInBoardWithIndex (block, topLeftIndex);
	}

	// test if block can fill in this position in matrix
	public bool CheckBlockCanFillInBoardWithIndex (GameObject block, Vector2 topLeftIndex) {
		if (block == null) {
			return false;
		}
		// Same test as CheckMatrixCanFillInBoardWithIndex, except that a cell of the block counts
		// as occupied when its matrix entry holds a tile object.
		Block blockObj = block.GetComponent<Block> ();
		if (blockObj == null) {
			Debug.Log("blockObj null");
		}
		int i = (int) topLeftIndex.x;
		int j = (int) topLeftIndex.y;
		if (i >= 0 && i < matrixFill.GetLength(0) && j >= 0 && j < matrixFill.GetLength(1)) {
			if ((i + blockObj.matrix.GetLength(0)-1) < matrixFill.GetLength(0) && (j + blockObj.matrix.GetLength(1)-1) < matrixFill.GetLength(1)) {
				bool passed = true;
				for (i = 0; i < blockObj.matrix.GetLength(0); i++) {
					for (j = 0; j < blockObj.matrix.GetLength(1); j++) {
						GameObject tile = blockObj.matrix[i, j];
						if (tile) {
							int curI = (int) topLeftIndex.x + i;
							int curJ = (int) topLeftIndex.y + j;
							if (!CheckTileIsEmpty(curI, curJ)) {
								passed = false;
								break;
							}
						}
					}
				}
				return passed;
			}
		}
		return false;
	}

	/// <summary>
	/// Places the dropped block if it fits where it lies; otherwise it returns 0 and changes
	/// nothing.
	/// </summary>
	public int SetSelectedBlock(GameObject block) {
		int pointsScored = 0;
		bool canFillInBoard = CheckBlockCanFillInBoard (block);
		if (canFillInBoard) {
			ClearHighlightedTiles ();

			//count pointsScored
			Block blockObj = block.GetComponent<Block>();
			// The score is the block's own points plus those from any lines this drop completes.
			pointsScored += blockObj.getPointScrored();

			//get TopLeft Index
			Vector2 topLeftIndex = GetTopLeftIndexOfBlock(block);

			for (int i = 0; i < blockObj.matrix.GetLength(0); i++) {
				for (int j = 0; j < blockObj.matrix.GetLength(1); j++) {
					GameObject tile = blockObj.matrix[i, j];
					if (tile) {
						int curI = (int)topLeftIndex.x + i;
						int curJ = (int)topLeftIndex.y + j;

						// The block's own tile objects move into the board.
						SetTileSelected(tile, curI, curJ);
					}
				}
			}

			// Lines are checked only after all tiles are placed, since the new tiles may be what
			// completes them.
			pointsScored += CheckFillRowsAndColumns(block);

			// Posted after the clearing, so bomb tiles cleared by this drop are already marked
			// removed and skip the countdown; every other bomb tile counts down once.
			NotificationCenter.DefaultCenter.PostNotification (this, "DecreaseBombCount");

			if (gameMode == GameController.GameMode.Bomb) {
				bombGenerateCount++;

				// In bomb mode every fifth successful drop turns a random filled tile into a bomb,
				// when a filled tile without one is left.
				if (bombGenerateCount == 5) {
					bombGenerateCount = 0;
					// This can be null when every filled tile already has a bomb; then no bomb is
					// added, but the counter has still restarted.
					GameObject tile = RandomOneFilledTile ();
					if (tile)
						tile.GetComponent<Tile>().SetHaveBomb();
				}
			}
		}
		return pointsScored;
	}

	/// <summary>
	/// Retries until it hits a filled tile that has no bomb. If no such tile exists, it returns
	/// null.
	/// </summary>
	public GameObject RandomOneFilledTile() {
		int i = 0;
		int j = 0;
		GameObject tile = null;
		bool found = false;
		// The scan runs first so that the random loop below starts only when a target exists,
		// which makes it end.
		foreach (GameObject t in matrixFill)
			found = found || (t && !t.GetComponent<Tile>().isHaveBomb);
		if (!found)
			return null;
		// Random cells are drawn until one holds a tile without a bomb; empty cells read as null
		// and are drawn again.
		do {
			i = Random.Range(0, matrixFill.GetLength(0));
			j = Random.Range(0, matrixFill.GetLength(1));
			tile = matrixFill [i, j];
			if (tile && tile.GetComponent<Tile>().isHaveBomb) {
				tile = null;
			}
		} while(tile == null);
		return tile;
	}

	/// <summary>
	/// Returns the first listed block that fits at some cell, or null when none of the remaining
	/// blocks fits anywhere; destroyed entries in the list are skipped.
	/// </summary>
	public GameObject CheckGameOver() {
		ArrayList listBlocks = GameController.sharedGameController.blockList.GetComponent<BlockList> ().listBlocks;
		GameObject blockCanFill = null;
		foreach(GameObject block in listBlocks) {
			if (block) {
				for (var i = 0; i < matrixFill.GetLength (0); i++) {
					for (var j = 0; j < matrixFill.GetLength (1); j++) {
						if (CheckBlockCanFillInBoardWithIndex (block, new Vector2 (i, j))) {
							return block;
						}
					}
				}
			}
		}
		return blockCanFill;
	}

	// Remove tiles of row or column, Return points scored
	public int CheckFillRowsAndColumns(GameObject block) {
		// Only lines through the block's own span are checked: first-index lines across the
		// block's width, then second-index lines across its height.
		Block blockObj = block.GetComponent<Block>();
		//get TopLeft Index
		Vector2 topLeftIndex = GetTopLeftIndexOfBlock(block);
		int numLine = 0;
		int pointForLine = 0;
		int pointForBomb = 0;

		// Cells found in the first pass are nulled only after the second pass, so a cell where
		// both kinds of line cross still counts as filled for the second check.
		ArrayList checkedIndexes = new ArrayList ();

		//check row
		for (int i = 0; i < blockObj.matrix.GetLength(0); i++) {
			bool isFull = true;
			int curI = (int)topLeftIndex.x + i;
			for (int j = 0; j < matrixFill.GetLength(1); j++) {
				if (CheckTileIsEmpty(curI, j)) {
					isFull = false;
					break;
				}
			}
			if (isFull) {
				numLine += 1;
				int curJ = (int)topLeftIndex.y;
				for (int j = 0; j < matrixFill.GetLength(1); j++) {
					int jj = j;
					GameObject tile = matrixFill [curI, jj];
					float distance = 0;
					// The distance from the block's corner along the line staggers the effect:
					// with 10 cells, distance 0 shrinks in 0.05 s and distance 9 in 0.5 s, so the
					// clearing spreads outward.
					if (j >= curJ) {
						distance = j - curJ;
					} else {
						distance = curJ - j;
					}

					Hashtable param = new Hashtable();
					param.Add("i", curI);
					param.Add("j", jj);
					param.Add("Tile", tile);

					// Each cleared bomb adds its remaining countdown to the bomb bonus; SetRemoved
					// stops it counting down while its shrink plays.
					pointForBomb += tile.GetComponent<Tile>().bombCount;
					tile.GetComponent<Tile>().SetRemoved();

					// When the shrink ends, iTween calls TileScaleToComplete on this board, which
					// destroys the tile.
					iTween.ScaleTo(tile, iTween.Hash(
						"scale", Vector3.zero, 
						"time", (distance + 1) * 0.5f / matrixFill.GetLength(1), 
						"onComplete", "TileScaleToComplete",
						"onCompleteParams", param,
						"onCompleteTarget", gameObject,
						"easeType", iTween.EaseType.easeInOutBounce));

					Vector2 cellIndex = new Vector2 (curI, jj);
					checkedIndexes.Add (cellIndex);

					ParticleSystem explosion = Instantiate (particleExplosionPrefab) as ParticleSystem;
					explosion.transform.localScale = tile.transform.localScale;
					explosion.transform.position = tile.transform.position;
					// The explosion starts after the same delay as the tile's shrink time.
					explosion.startDelay = (distance + 1) * 0.5f / matrixFill.GetLength(1);
				}
			}
		}

		//check column
		for (int j = 0; j < blockObj.matrix.GetLength(1); j++) {
			bool isFull = true;
			int curJ = (int)topLeftIndex.y + j;
			for (int i = 0; i < matrixFill.GetLength(0); i++) {
				int ii = i;
				if (CheckTileIsEmpty(ii, curJ)) {
					isFull = false;
					break;
				}
			}
			//check Fill full column
			if (isFull) {
				numLine += 1;
				int curI = (int)topLeftIndex.x;
				for (int i = 0; i < matrixFill.GetLength(0); i++) {
					GameObject tile = matrixFill [i, curJ];
					float distance = 0;
					if (i >= curI) {
						distance = i - curI;
					} else {
						distance = curI - i;
					}
					
					Hashtable param = new Hashtable();
					param.Add("i", i);
					param.Add("j", curJ);
					param.Add("Tile", tile);

					pointForBomb += tile.GetComponent<Tile>().bombCount;
					tile.GetComponent<Tile>().SetRemoved();

					iTween.ScaleTo(tile, iTween.Hash(
						"scale", Vector3.zero, 
						"time", (distance + 1) * 0.5f/matrixFill.GetLength(0), 
						"onComplete", "TileScaleToComplete",
						"onCompleteParams", param, 
						"onCompleteTarget", gameObject,
						"easeType", iTween.EaseType.easeInOutBounce));

					ParticleSystem explosion = Instantiate (particleExplosionPrefab) as ParticleSystem;
					explosion.transform.localScale = tile.transform.localScale;
					explosion.transform.position = tile.transform.position;
					explosion.startDelay = (distance + 1) * 0.5f / matrixFill.GetLength(0);

					// Cells in the second pass are emptied at once; cells from the first pass wait
					// for the loop below.
					matrixFill [i, curJ] = null;
				}
			}
		}

		foreach(Vector2 cell in checkedIndexes) {
			matrixFill [(int)cell.x, (int)cell.y] = null;
		}

		//calculate pointforline
		switch (numLine) {
			case 0:
				pointForLine = 0;
				break;
			case 1:
				pointForLine = 10;
				break;
			case 2:
				pointForLine = 30;
				break;
			case 3:
				pointForLine = 60;
				break;
			case 4:
				pointForLine = 100;
				break;
			case 5:
				pointForLine = 150;
				break;
			default:
				pointForLine = 210;
			break;
		}

		// total point
		pointForLine += pointForBomb * 10;

		PlayFillLineSoundWithNumLines (numLine);
		return pointForLine;
	}

	/// <summary>
	/// Plays nothing when sound is off or no line was cleared; 1 and 2 lines have their own clip
	/// sets, and 3 or more share one. One random clip from each of two arrays plays at the same
	/// time, each on its own source.
	/// </summary>
	void PlayFillLineSoundWithNumLines(int numLines) {
		if (GameData.getSharedGamedata ().isSoundOff) {
			return;
		}
		if (numLines == 0) {
			return;
		}
		AudioClip[] audio1s = null;
		AudioClip[] audio2s = null;

		switch (numLines) {
		case 0:
			break;
		case 1:
			audio1s = AudioManager.Instance().collapseLevel1_1;
			audio2s = AudioManager.Instance().collapseLevel1_2;
			break;
		case 2:
			audio1s = AudioManager.Instance().collapseLevel2_1;
			audio2s = AudioManager.Instance().collapseLevel2_2;
			break;
		default:
			audio1s = AudioManager.Instance().collapseLevel3_1;
			audio2s = AudioManager.Instance().collapseLevel3_2;
			break;
		}

		AudioClip audio1 = audio1s[Random.Range(0, audio1s.Length)];
		AudioClip audio2 = audio2s[Random.Range(0, audio2s.Length)];
		audioSourceFill1.PlayOneShot (audio1);
		audioSourceFill2.PlayOneShot (audio2);
	}

	public ParticleSystem particleExplosionPrefab;
	/// <summary>
	/// Named as the iTween onComplete in CheckFillRowsAndColumns; only the Tile entry of param is
	/// read here.
	/// </summary>
	void TileScaleToComplete(Hashtable param) {
		Destroy (param["Tile"] as GameObject);
	}

	// set background color for Selected Block
	public void HighlightForSelectedBlock(GameObject block) {
		//get topLeftIndex of selectedBlock
		Vector2 topLeftIndex = GetTopLeftIndexOfBlock(block);
		// Previews the drop on the background cells under the block's tiles by loading a sprite
		// from the Skin folder named after the block's shapeName; cells off the board are skipped.
		// highlightedTiles is emptied without restoring, so an earlier preview must be cleared
		// first.
		Block blockObj = block.GetComponent<Block>();
		highlightedTiles.Clear ();
		for (int i = 0; i < blockObj.matrix.GetLength(0); i++) {
			for (int j = 0; j < blockObj.matrix.GetLength(1); j++) {
				if (blockObj.matrix[i, j] != null) {
					int curI = (int)topLeftIndex.x + i;
					int curJ = (int)topLeftIndex.y + j;
					if (curI >= 0 && curI < matrix.GetLength (0) && curJ >= 0 && curJ < matrix.GetLength (1)) {
						GameObject tile = matrix [curI, curJ];
						// The preview uses the block's shape sprite, and ClearHighlightedTiles
						// later puts back the sprite the tile had.
						highlightedSprites [tile] = tile.GetComponent<SpriteRenderer>().sprite;
						tile.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("Skin/" + blockObj.shapeName);
						highlightedTiles.Add (tile);
					}
				}
			}
		}
	}

	/// <summary>
	/// Restores each previewed cell's saved sprite and empties the list; highlightedSprites keeps
	/// its entries, which the next preview overwrites.
	/// </summary>
	public void ClearHighlightedTiles() {
		foreach (GameObject tile in highlightedTiles) {
			tile.GetComponent<SpriteRenderer>().sprite = highlightedSprites [tile] as Sprite;
		}
		highlightedTiles.Clear ();
	}

	/// <summary>
	/// Shakes the board for 1.5 s, after which iTween calls GameOverByBombExplode on this object to
	/// end the game.
	/// </summary>
	public void Explose() {
		AudioManager.PlaySound (AudioManager.Instance().bombExploded);
		iTween.ShakePosition (gameObject, iTween.Hash ("amount", new Vector3 (1.0f, 1.0f), "time", 1.5f, "onComplete", "GameOverByBombExplode", "onCompleteTarget", gameObject));
	}

	public void GameOverByBombExplode() {
		GameController.sharedGameController.GameOver (true);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
