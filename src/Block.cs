/*
 * Builds one draggable piece from a 0/1 shape grid: RandomBlock creates a child tile sprite for
 * each filled cell and stores it in matrix, leaving empty cells null. The other methods walk that
 * same matrix, so RandomBlock must run before getPointScrored, UpdateSkin or the hint methods.
 * Sizes and spacing come from Board's static tile dimensions.
 */
using UnityEngine;

public class Block : MonoBehaviour {
	
	public string shapeName;
	
	//0: null
	//1: tile
	public int[,] renderMatrix;
	/// <summary>
	/// Indexed [column, row]: the first index moves right along x and the second moves down along
	/// y.
	/// </summary>
	public GameObject[,] matrix;
	
	public float blockWidth;
	public float blockHeight;
	
	public Vector3 posInBlockList;
	
	public GameObject tilePrefab;
	
	public Vector2 getMatrixSize(){
		Vector2 temp = new Vector2 (matrix.GetLength(0), matrix.GetLength(1));
		return temp;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	public void RandomBlock (bool isSmall, int[,] shapeMatrix, string blockShapeName) {
		int[,] blockMatrix = null;
		
		if (shapeMatrix != null) {
			blockMatrix = shapeMatrix;
			shapeName = blockShapeName;
		} else {
			blockMatrix = BlockRandomData.getRandomShapeData2 (isSmall, out shapeName);
		}
		
		//Init matrix
		matrix = new GameObject[blockMatrix.GetLength(0), blockMatrix.GetLength(1)];
		blockWidth = matrix.GetLength(0)*Board.tileWidth;
		blockHeight = matrix.GetLength (1)*Board.tileHeight;
		
		float blockBeginX = -blockWidth/2;
		float blockBeginY = blockHeight/2;
		
		Debug.Log ("RENDER MATRIX");
		for (int i = 0; i < matrix.GetLength(0); i++) {
			string temp = string.Empty;
			for (int j = 0; j < matrix.GetLength(1); j++) {
				temp += blockMatrix[i, j] + " ";
				if (blockMatrix[i, j] >= 1) {
					// Example with tileWidth 1 and padding 0: a 2-column shape gives blockBeginX
					// -1, so columns 0 and 1 sit at x -0.5 and 0.5, centred on the pivot; rows
					// step down from the top edge, also by tileWidth plus padding.
					Vector3 worldPos = new Vector3 (blockBeginX + Board.tileWidth/2 + (Board.tileWidth + Board.padding)*i, 
				   								    blockBeginY - Board.tileHeight/2 - (Board.tileWidth + Board.padding)*j);
					
					GameObject blockTile = (GameObject)Instantiate(tilePrefab, 
																   worldPos,
																   this.gameObject.transform.rotation);
					
					blockTile.name = "Block Tile " + i + " - " + j;
					
					blockTile.GetComponent<SpriteRenderer>().sprite = ThemeModeController.currentSkin.GetBlockSprite();
										
					blockTile.transform.parent = this.gameObject.transform;
					
					// The computed position is reapplied as a local offset after parenting, so
					// tiles sit relative to the block rather than the world origin.
					blockTile.transform.localPosition = worldPos;
										
					// This sprite, chosen by shape name, replaces the skin sprite assigned just
					// above; UpdateSkin later puts the skin sprite back.
					Sprite s = Resources.Load<Sprite>("Skin/" + shapeName);
					blockTile.GetComponent<SpriteRenderer>().sprite = s;
					
					// Rescales the tile so its rendered width equals one tileWidth whatever the
					// sprite's size.
					float scale = Board.tileWidth/blockTile.GetComponent<Renderer>().bounds.size.x;
					blockTile.transform.localScale = Vector3.one*scale;
										
					matrix[i, j] = blockTile;
				}
			}	
			Debug.Log (temp);
		}
		
		// The collider is never smaller than 5 by 5 tiles, so a one-tile block gets the same
		// collider area as a five-tile one.
		GetComponent<BoxCollider>().size = new Vector3 (Mathf.Max(blockWidth, Board.tileWidth*5), Mathf.Max(blockHeight, Board.tileWidth*5), 0);
	}
	
	/// <summary>
	/// Counts the tiles that were created, that is the filled cells; an L shape of four cells
	/// scores 4.
	/// </summary>
	public int getPointScrored() {
		int point = 0;
		for (int i = 0; i < matrix.GetLength(0); i++) {
			for (int j = 0; j < matrix.GetLength(1); j++) {
				if (matrix[i, j]) {
					point++;
				}
			}
		}
		
		return point;
	}
	
	public void UpdateSkin()
	{
		for (int i = 0; i < matrix.GetLength(0); i++) {
			for (int j = 0; j < matrix.GetLength(1); j++) {
				GameObject tile = matrix[i, j];
				if (tile)
				{
					tile.GetComponent<SpriteRenderer>().sprite = ThemeModeController.currentSkin.GetBlockSprite();
				}
			}
		}
	}

	public void RunHintAnimation(Vector3 blockHintScale)
	{
		// Pulses the whole block between its resting scale and 1.5 times it while looping a
		// brighter colour on each tile; StopRunHintAnimation must receive the same scale to
		// restore it.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", blockHintScale * 1.5f, "delay", 0.2f, "time", 0.3f, "loopType", iTween.LoopType.pingPong, "easeType", iTween.EaseType.easeInOutBack));
		
		for (int i = 0; i < matrix.GetLength (0); i++) {
			for (int j = 0; j < matrix.GetLength (1); j++) {
				GameObject tile = matrix [i, j];
				if (tile) {
					SpriteRenderer renderer = tile.GetComponent<SpriteRenderer>();
					Color color = renderer.color;
					
					iTween.ColorTo(tile, iTween.Hash("color", new Color(color.r *1.5f, color.g * 1.5f, color.b * 1.5f), "delay", 0.2f, "time", 0.3f, "loopType", iTween.LoopType.loop));
				}
			}
		}
	}
	
	public void StopRunHintAnimation(Vector3 blockHintScale)
	{
		iTween.Stop(gameObject);
		gameObject.transform.localScale = blockHintScale;
		
		for (int i = 0; i < matrix.GetLength (0); i++) {
			for (int j = 0; j < matrix.GetLength (1); j++) {
				GameObject tile = matrix [i, j];
				if (tile) {
					iTween.Stop(tile);
					SpriteRenderer renderer = tile.GetComponent<SpriteRenderer>();
					renderer.material.color = Color.white;
				}
			}
		}
	}
	
	
	public Rect getTopLeftTileRect () {
		// Uses the unscaled blockWidth and blockHeight around the current world position; the
		// rect's y is the bottom edge of the top row.
		return new Rect (this.transform.position.x - blockWidth/2, this.transform.position.y + blockHeight/2 - Board.tileHeight, Board.tileWidth, Board.tileHeight);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
