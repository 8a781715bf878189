/*
 * Holds the tray of pieces the player picks from, as three slots spread across the camera width.
 * RandomBlocks fills empty slots, scales each new piece and slides it to its slot with iTween.
 * RemoveBlock and Reset go through RandomBlocks again, while ReplaceBlockWithSmallBlock swaps one
 * piece in place. Each piece's posInBlockList stores its slot's world position.
 */
using UnityEngine;
using System.Collections;

public class BlockList : MonoBehaviour {
	
	private bool didLayoutBlockBgrs = false;
	
	public ArrayList listBlocks;
		
	private int numRandomBlocks = 3;

	private float maxHeight;	
	private float scale;
	
	public float blockListHeight;
	
	public GameObject blockPrefab;
	public GameObject tilePrefab;
	
	public GameObject[] listBlockBgr;
	
	// Use this for initialization
	void Start () {
		
		if (listBlocks == null) {
			listBlocks = new ArrayList();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void UpdateSkin()
	{
		foreach (GameObject block in listBlocks) {
			if (block) {
				Block blockScript = block.GetComponent<Block>();
				blockScript.UpdateSkin();
			}
		}
	}
	
	public void RandomBlocks () {
		// Outside Hard mode the tray is refilled only once every piece is used; Hard mode tops it
		// up to three after every removal.
		if (GameController.gameMode != GameController.GameMode.Hard) {
			if (listBlocks.Count > 0 ) {
				return; // Enough blocks for normal mode and limited mode
			}
		} else {
			if (listBlocks.Count == numRandomBlocks) {
				return; // enought blocks for hard mode
			}
		}

		AudioManager.PlaySound(AudioManager.Instance().newBlocks);
		
		maxHeight = Board.tileHeight*7;		
		// Scales pieces so a shape seven tiles tall would exactly fill blockListHeight.
		scale = blockListHeight/maxHeight;
		
		Bounds bounds = Utilities.OrthographicBounds();
		float disX = bounds.size.x/numRandomBlocks;
		
		Board script = GameController.sharedGameController.board.GetComponent<Board>();
		
		int numNewBlocks = numRandomBlocks - listBlocks.Count;
		// One randomly chosen new slot is reserved for a shape the board can currently accept.
		int indexRandomCanLocatedBlock = UnityEngine.Random.Range(0, numRandomBlocks);
		for (int i = 0; i < numNewBlocks; i++) {
			Vector3 pos = new Vector3 ();
			// New pieces start one and a half camera widths to the right, so they slide in from
			// beyond the slots.
			pos.x = bounds.size.x*1.5f;
			
			GameObject newBlock = (GameObject)Instantiate(blockPrefab);
			Block blockScript = newBlock.GetComponent<Block>();

			// PUT A BLOCK CAN BE LOCATED IN THE BOARD IN THE BLOCK LIST
			if (GameController.gameMode != GameController.GameMode.Hard && i == indexRandomCanLocatedBlock && script.CheckGameOver() == null) {
				// Random many times to render this kind of block
				int count = 0;
				int[,] matrix = null;
				string shapeName = string.Empty;
				
				do {
					// After 10 times, use small block
					if (count == 10) {
						matrix = BlockRandomData.getRandomShapeData2(true, out shapeName);
						break;
					}
					
					matrix = BlockRandomData.getRandomShapeData2(false, out shapeName);
					count++;
				} while(!script.CheckMatrixCanFillInBoard(matrix));

				blockScript.RandomBlock(false, matrix, shapeName);
			} else {
				// The shape name is ignored when no matrix is passed; RandomBlock draws a random
				// non-small shape and its name.
				blockScript.RandomBlock(false, null, "z1");	
			}
			
			
			newBlock.transform.parent = this.gameObject.transform;
			
			pos.y = 0;
			newBlock.transform.localPosition = pos;
			listBlocks.Add (newBlock);
		}
		
		int count2 = 0;
		
		// Loop for all block in block list
		foreach(GameObject newBlock in listBlocks) {
			// 0.5f to middle of block (block's pivot at the block center).
			Vector3 targetPos = new Vector3(disX*(count2 + 0.5f) - bounds.size.x/2, 0);
			
			// if block come from the right
			if (numNewBlocks == numRandomBlocks) {
				Vector3 blockPos = newBlock.transform.position;
				// Shifts each new piece still at the spawn x by its slot's offset, so the three
				// keep their spacing as they slide in together.
				if (blockPos.x == bounds.size.x*1.5f) {
					Vector3 pos = newBlock.transform.position;
					pos.x = targetPos.x + bounds.size.x*1.5f;
					newBlock.transform.position = pos;
				}				
			}
			
			Block blockScript = newBlock.GetComponent<Block>();
			newBlock.transform.localScale = Vector3.one*scale;
						
			blockScript.posInBlockList = this.transform.TransformPoint(targetPos);
			
			//---------------------------------
			//LAYOUT BLOCK BGR
			//---------------------------------
			RectTransform blockListBgr = listBlockBgr[0].GetComponent<RectTransform>();
			listBlockBgr[count2].transform.localPosition = targetPos;
			// Every background is scaled by the first background's width, and listBlockBgr needs
			// an entry for each listed piece.
			listBlockBgr[count2].transform.localScale = Vector3.one*(blockListHeight/blockListBgr.rect.size.x);
			
			iTween.MoveTo(newBlock, blockScript.posInBlockList, 0.5f);
			
			count2++;
		}
	}
	
	public void RemoveBlock (GameObject block) {
		listBlocks.Remove(block);
		Destroy(block);
		
		RandomBlocks();
	}
	
	public void ReplaceBlockWithSmallBlock (GameObject block) {
		Vector3 worldPos = block.transform.position;
		
		int index = listBlocks.IndexOf(block);
		GameObject newBlock = (GameObject)Instantiate(blockPrefab,
													  worldPos,
													  this.gameObject.transform.rotation);
		
		Block blockScript = newBlock.GetComponent<Block>();
		blockScript.RandomBlock(true, null, "z1");
		
		newBlock.transform.parent = this.gameObject.transform;
		// Reuses the scale from the last RandomBlocks call, so that call must have run first.
		newBlock.transform.localScale = Vector3.one*scale;
		
		// The small piece takes the same list index and slot target, then slides back to it from
		// where the old piece stood.
		listBlocks[index] = newBlock;
		Vector3 blockListPos = block.GetComponent<Block>().posInBlockList;
		Destroy (block);
		
		blockScript.posInBlockList = blockListPos;
		iTween.MoveTo(newBlock, blockListPos, 1);
	}
	
	public void Reset()
	{
		// Destroy objects
		for (int i = 0; i < listBlocks.Count; i++) {
			GameObject block = (GameObject)listBlocks[i];
			Destroy(block);
		}
		
		listBlocks.Clear();
		
		// Random new block
		RandomBlocks();		
	}
}
