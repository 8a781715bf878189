/*
 * Runs one play session of a block-placing game. Start lays out the canvas, block list and board
 * from the camera bounds and the ad panel height. Update then reads single touches to drag a block
 * and drop it either on the board for points or on the hat area to spend a magic hat. Score, best
 * scores and the hat count live in the shared GameData and are copied into Text fields by the
 * Update…Text helpers. A ten-second idle timer and the check after each drop both ask the board
 * for a placeable block, which serves as the hint or, when null, ends the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Static, so a mode chosen before this scene loads is still set in Start, which hands it to
    /// the board. It also selects which best-score field UpdateBestScoreText and GameOver use.
    /// </summary>
    public static GameController.GameMode gameMode = GameController.GameMode.Classic;
    // At Start() method, game data from file and set them to gameData.
    private GameData gameData;
    public GameController.GameState gameState;
    private Bounds cameraBounds;
    /// <summary>
    /// Ad panel height in world units, from its rect height divided by 100, the same
    /// pixels-per-unit factor the canvas sizing uses.
    /// </summary>
    private float admobHeight;
    /// <summary>
    /// Set in Start and cleared in OnDestroy, so callers such as the store purchase handler must
    /// check for null when no game scene is live.
    /// </summary>
    public static GameController sharedGameController;

    public Canvas canvasMain;
    public GameObject panelMainMenu; 
    public GameObject panelAdmob; 
    public GameObject board;
    public GameObject blockList;
    public GameObject blockPrefab;
    public GameObject menuPanel;   //show up after press settings.
    public GameObject magicHatPos;     //the object that contains magicHat
    public GameObject magicHat;        //The button offering the player an extra magic effect.
    public GameObject hatBounds; //Bound to detecting that player will drop on magicHat.
    public GameObject hatPosition;  //the transform of magicHat
    public GameObject particleMagicHatApply; //emit effect after applied Magic Hat
    public GameObject panelNumHatAdd; //panel containing the number of Magic hat that added if player scored over 1000
    public Text textNumHatAdd;
    public Text textNumMagicHat;
    public Text textPointsAdd;
    public Text textPointsScored;
    public Text textBestScore;
    public Canvas mainCanvas;
    public GameObject canvasGameOver;
    public int pointsScored;
    /// <summary>
    /// Score before the latest drop, used as the start value of the counting animation.
    /// </summary>
    private int lastPointsScored;
    private float pointsAnimDuration;
    /// <summary>
    /// Highest thousands count of the score already rewarded with a hat. A drop that raises the
    /// count by two still starts only one hat animation.
    /// </summary>
    private int currentNumHatAdded;

    private GameObject gameObjectToDrag;
    private bool draggingMode = false;
    /// <summary>
    /// Lift added to a dragged block so it sits above the finger. It is recomputed from the block
    /// and tile heights on each touch-down.
    /// </summary>
    private Vector3 deltaVector = new Vector3(0, 1, 0);
    /// <summary>
    /// Scale the hint block had when its hint animation started, passed back when the animation is
    /// stopped.
    /// </summary>
    private Vector3 blockHintScale = new Vector3(0,0,0);

    /// <summary>
    /// Touch point minus the block's position at touch-down, subtracted during moves so the block
    /// keeps the same grip point.
    /// </summary>
    private Vector3 offset;
    private Vector3 v3Target;
    private Vector3 touchWorldPos;
    private Vector3 dragObjectOriginal;
    private Vector3 localScaleOriginal;
    /// <summary>
    /// The block's home slot in the list, read from posInBlockList. Rejected drops tween back here.
    /// </summary>
    private Vector3 localPosOriginal;
    private Vector3 dragToPoint;
    /// <summary>
    /// Seconds since the last touch-down on a block while no drag or hint is active. A hint is
    /// requested at 10.
    /// </summary>
    private float hintTime = 0;
    private GameObject blockHint;
    private bool isShowHint = false;
    private RaycastHit hit;
    // Use this for initialization
    void Start()
    {

        GlobalServices.googleAnalytics.LogScreen("Game");
        BlockRandomData.RandomShapeColors();
        gameData = GameData.getSharedGamedata();
        gameState = GameController.GameState.Playing;
        sharedGameController = this;
        UpdateBestScoreText();
        UpdateNumMagicHatText();

        cameraBounds = Utilities.OrthographicBounds();
        // halfCamWidth is half the bounds' x size and halfCamHeight half its y size. The layout
        // below measures from the bottom edge at -halfCamHeight.
        float camHeight = cameraBounds.size.x;
        float halfCamWidth = camHeight / 2;
        float camWidth = cameraBounds.size.y;
        float halfCamHeight = camWidth / 2;

        // For example, a 100-pixel-high panel gives 1.0 world unit.
        admobHeight = panelAdmob.GetComponent<RectTransform>().rect.size.y / 100.0f;

        RectTransform rtCanvasMain = canvasMain.GetComponent<RectTransform>();
        // Sizes the main canvas to the camera view in pixels. For example, a half width of 2.5
        // units gives x offsets of +250 and -250.
        rtCanvasMain.offsetMax = new Vector2(halfCamWidth * 100, halfCamHeight * 100);
        rtCanvasMain.offsetMin = new Vector2(-halfCamWidth * 100, -halfCamHeight * 100);

        //blockList
        float blockListHeight = admobHeight * 9 / 10.0f;
        // The block list is 90 percent of the ad panel height, so an ad height of 1.0 gives 0.9.
        blockList.GetComponent<BlockList>().blockListHeight = blockListHeight;
        Vector3 blockListPos = blockList.transform.position;
        // Centres the list just above the ad strip. With halfCamHeight 5, ad 1.0 and list 0.9, the
        // centre is 1.0 + 0.45 - 5 = -3.55.
        blockListPos.y = admobHeight + blockListHeight / 2 - halfCamHeight;
        blockList.transform.position = blockListPos;

        // Menu panel height in world units. Subtracting it below leaves exactly this much of the
        // view above the board's top edge.
        float panelUndoBlockSize = panelMainMenu.GetComponent<RectTransform>().rect.size.y / 100.0f;

        //magicHat
        magicHat.transform.position = magicHatPos.transform.position;

        // The board gets the view height (the bounds' y size) left after the ad strip, list and
        // menu panel. For example, 10 - 1.0 - 0.9 - 1.1 = 7.0.
        float boardHeight = camWidth - admobHeight - blockListHeight - panelUndoBlockSize;
        board.GetComponent<Board>().gameMode = gameMode;
        board.GetComponent<Board>().InitBoard(boardHeight);
        Vector3 boardPos = board.transform.position;
        // Centres the board on the list's top edge plus half its height. With the numbers above,
        // -5 + 1.0 + 0.9 + 3.5 = 0.4, so its top sits at 3.9, leaving the 1.1 panel band.
        boardPos.y = -halfCamHeight + admobHeight + blockListHeight + boardHeight / 2;
        board.transform.position = boardPos;

        blockList.GetComponent<BlockList>().RandomBlocks();

    }

    private void Layout()
    {
    }



    /**
     * Show Canvas to buy MagicHat
     */
    public void ShowCanvasBuyMagicHat()
    {
				GlobalServices.googleAnalytics.LogEvent("Game","Click","Magic Hat Menu", 0);

        // Each call instantiates a fresh copy of the Resources prefab, and this class keeps no
        // reference to it.
        GameObject canvasBuyMagicHat = Resources.Load("Prefab/CanvasBuyMagicHat") as GameObject;
        GameObject.Instantiate(canvasBuyMagicHat);

    }

    /**
     * Buy 3 more Magic Hat if player choose to buy it
     */
    public void BuyMagicHat()
    {

        // Called by the store purchase handler while this controller exists. The count goes into
        // the shared GameData, and the label is redrawn.
        gameData.numMagicHat +=3;
        UpdateNumMagicHatText();
    }
    /// <summary>
    /// Resets the score and the hat milestone so thousands are rewarded again from zero. The hat
    /// count itself stays in GameData and is only redrawn. The best score is redrawn because
    /// GameOver may have raised it.
    /// </summary>
    public void RestartGame()
    {

        currentNumHatAdded =0;
        pointsScored = 0;
        UpdateNumMagicHatText();
        UpdatePointsScoredText();
        UpdateBestScoreText();
        board.GetComponent<Board>().Reset();
        blockList.GetComponent<BlockList>().Reset();
        gameState = GameController.GameState.Playing;
    }

    /// <summary>
    /// Pause makes Update return early, freezing the hint timer and touch input. This class sets
    /// Playing again only in Start and RestartGame.
    /// </summary>
    public void PauseGame()
    {
        GlobalServices.googleAnalytics.LogEvent("Game","Click","Pause", 0);
        gameState = GameController.GameState.Pause;
        GameObject canvasPause = Resources.Load("Prefab/CanvasPause") as GameObject;
        GameObject.Instantiate(canvasPause);

    }



    private void UpdateNumMagicHatText()
    {
        textNumMagicHat.text = gameData.numMagicHat.ToString();
    }

    private void UpdatePointsScoredText()
    {
        textPointsScored.text = pointsScored.ToString();
    }

    /// <summary>
    /// None and Classic both reach the else branch and share bestScored.
    /// </summary>
    private void UpdateBestScoreText()
    {
        if (gameMode == GameController.GameMode.Bomb)
        {
            textBestScore.text = gameData.bestScoredBomb.ToString();
        }
        else if (gameMode == GameController.GameMode.Hard)
        {
            textBestScore.text = gameData.bestScoredHard.ToString();
        }
        else
        {
            textBestScore.text = gameData.bestScored.ToString();
        }
    }

    /// <summary>
    /// A mode's best score is replaced only when strictly beaten, so an equal score leaves it
    /// unchanged. The same branches pick the leaderboard id.
    /// </summary>
    public void GameOver(bool bombExploded)
    {

        string idLeaderBoard = string.Empty;
        if (gameMode == GameController.GameMode.Bomb)
        {
            if (pointsScored > gameData.bestScoredBomb)
            {
                gameData.bestScoredBomb = pointsScored;
            }
						idLeaderBoard = "YOUR_BOMB_LEADERBOARD_ID";
        }
        else if (gameMode == GameController.GameMode.Hard)
        {
            if (pointsScored > gameData.bestScoredHard)
            {
                gameData.bestScoredHard = pointsScored;
            }
						idLeaderBoard = "YOUR_HARD_LEADERBOARD_ID";
        }
        else
        {
            if (pointsScored > gameData.bestScored)
            {
                gameData.bestScored = pointsScored;
            }
						idLeaderBoard = "YOUR_CLASSIC_LEADERBOARD_ID";
        }
				//Send score to google play
				if (Social.localUser.authenticated)
				{
					// The score is reported only for an authenticated local user, and only success
					// is logged. The state change and canvas below happen in every case.
					Social.ReportScore(pointsScored, idLeaderBoard, 
					                   delegate(bool success) {
						if(success){
							Debug.Log ("Success");
						}
					});
				}
        // GameOver makes Update ignore input, which also keeps the end-of-drop check from calling
        // this method again.
        gameState = GameController.GameState.GameOver;
        GameObject resourceGameOver = Resources.Load("Prefab/CanvasGameOver") as GameObject;
        canvasGameOver = GameObject.Instantiate(resourceGameOver) as GameObject;
        // The explosion flag is set only in Bomb mode and only when the caller passes true. The
        // drop path in Update always passes false.
        if (gameMode == GameController.GameMode.Bomb && bombExploded)
        {
            canvasGameOver.GetComponent<CanvasGameOver>().isBombExplode = true;
        }
    }

    

    /// <summary>
    /// Advances the theme and then pushes it to the board and list. UpdateSkin alone reapplies the
    /// current theme.
    /// </summary>
    public void ChangeToNextSkin()
    {
        ThemeModeController.ToNextSkin();

        UpdateSkin();
    }

    public void UpdateSkin()
    {
        board.GetComponent<Board>().UpdateSkin();
        blockList.GetComponent<BlockList>().UpdateSkin();
    }

    // Update is called once per frame
    void Update()
    {

        if (gameState == GameController.GameState.GameOver || gameState == GameController.GameState.Pause)
        {
            return;
        }

        // The idle timer runs only while nothing is dragged and no hint is showing. Touching a
        // block resets it to zero.
        if (!draggingMode && !isShowHint)
        {
            hintTime += Time.deltaTime;
            if (hintTime >= 10)
            {
                // A hint block may already be cached from the check after the last drop. The board
                // is asked only when none is cached.
                if (!blockHint)
                {
                    blockHint = board.GetComponent<Board>().CheckGameOver();
                }
                if (blockHint)
                {
                    blockHintScale = blockHint.transform.localScale;
                    blockHint.GetComponent<Block>().RunHintAnimation(blockHintScale);
                }
                // Set whether or not a hint block was found, so the timer stops counting on later
                // frames.
                isShowHint = true;
            }
        }

        // With two or more fingers down, no touch phase of any finger is handled that frame.
        if (Input.touches.Length > 1)
        {
            return;
        }

        foreach (Touch touch in Input.touches)
        {
            switch (touch.phase)     // Finger down on phone
            {

                case TouchPhase.Began:
                    {
                        Ray ray = Camera.main.ScreenPointToRay(touch.position);
                        // Uses a 3D physics raycast. Any hit object is stored, but only one with a
                        // Block component starts a drag.
                        if (Physics.Raycast(ray, out hit))
                        {
                            gameObjectToDrag = hit.collider.gameObject;
                            if (gameObjectToDrag.GetComponent<Block>())   //choose a block 
                            {
                                hintTime = 0;
                                if (blockHint && isShowHint)
                                {
                                    blockHint.GetComponent<Block>().StopRunHintAnimation(blockHintScale);
                                    isShowHint = false;
                                }
                                AudioManager.PlaySound(AudioManager.Instance().fingerMove);
                                localScaleOriginal = gameObjectToDrag.transform.localScale;
                                localPosOriginal = gameObjectToDrag.GetComponent<Block>().posInBlockList;
                                dragObjectOriginal = gameObjectToDrag.transform.position;
                                // The lift is the larger of half the block height and 1.5 tiles,
                                // plus one tile. For example, blockHeight 2 and tileHeight 0.5
                                // give max(1.0, 0.75) + 0.5 = 1.5.
                                deltaVector = new Vector3(0,
                                              Mathf.Max(gameObjectToDrag.GetComponent<Block>().blockHeight * 0.5f, Board.tileHeight * 1.5f) + Board.tileHeight);


                                // Grows the block to full size and lifts it over half a second.
                                // The first move event stops these tweens and snaps the scale to
                                // one.
                                iTween.ScaleTo(gameObjectToDrag, Vector3.one, 0.5f);

                                dragToPoint = gameObjectToDrag.transform.position + deltaVector;
                                iTween.MoveTo(gameObjectToDrag, dragToPoint, 0.5f);


                                touchWorldPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y)); // convert point position from screen to world space 

                                // The offset is taken from the position before the lift, so each
                                // move places the block at finger minus offset plus deltaVector.
                                offset = touchWorldPos - dragObjectOriginal;

                                draggingMode = true;
                            }
                        }

                    }
                    break;
                case TouchPhase.Moved:   //user is moving finger up and down on phone
                    {
                        if (gameObjectToDrag && gameObjectToDrag.GetComponent<Block>() != null && draggingMode)
                        {
                            iTween.Stop(gameObjectToDrag);
                            gameObjectToDrag.transform.localScale = Vector3.one;

                            touchWorldPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y)); // convert point position from screen to world space 
                            v3Target = touchWorldPos - offset; //create a new Vector3 that equals the touch position minus the offset 
                            // The two-argument Vector3 sets z to 0, and deltaVector has zero z, so
                            // the dragged block stays on the z = 0 plane.
                            gameObjectToDrag.transform.position = new Vector3(v3Target.x, v3Target.y) + deltaVector;           //set the position of the gameObject
                            board.GetComponent<Board>().CheckBlockIsValid(gameObjectToDrag, true);
                            
                            Bounds bounds = hatBounds.GetComponent<BoxCollider2D>().bounds;
                            // Over the hat area, a block whose longer side exceeds the area's
                            // width is scaled so that side is 80 percent of the width. For
                            // example, a 3 x 2 block over a 1.5-wide area gets scale 1.5 * 0.8 / 3
                            // = 0.4.
                            if (bounds.Contains(gameObjectToDrag.transform.position))
                            {
								Debug.Log("CONTAIN");
                                Block block = gameObjectToDrag.GetComponent<Block>();
                                float blockWidth = block.blockWidth * gameObjectToDrag.transform.localScale.x;
                                float blockHeight = block.blockHeight * gameObjectToDrag.transform.localScale.y;
                                float maxSideBlock = Mathf.Max(blockWidth, blockHeight);
                                if (maxSideBlock > bounds.size.x)
                                {
                                    gameObjectToDrag.transform.localScale = (bounds.size.x * 0.8f / maxSideBlock) * Vector3.one;
                                }
                            }
                            else
                            {
                                gameObjectToDrag.transform.localScale = Vector3.one;
                            }

                        }
                        break;
                    }
                case TouchPhase.Canceled:
                case TouchPhase.Ended:     // Finger up
                    {

                        // gameObjectToDrag may be a non-block hit from touch-down. Then no drop is
                        // handled, but the game-over check below still runs.
                        if (gameObjectToDrag)
                        {
                            if (gameObjectToDrag.GetComponent<Block>() != null)
                            {
                                Bounds bounds = hatBounds.GetComponent<BoxCollider2D>().bounds;
                                // On a hat drop with hats left, one is spent and the list swaps
                                // the block for a small one. With none left, the block returns
                                // home and the purchase canvas opens.
                                if (bounds.Contains(gameObjectToDrag.transform.position))
                                {
                                    if (gameData.numMagicHat > 0)
                                    {
                                        AudioManager.PlaySound(AudioManager.Instance().newMagicHat);
                                        gameData.numMagicHat--;
                                        if (gameData.numMagicHat < 0)
                                        {
                                            gameData.numMagicHat = 0;
                                        }
                                        UpdateNumMagicHatText();
                                        particleMagicHatApply.GetComponent<ParticleSystem>().Play();
                                        blockList.GetComponent<BlockList>().ReplaceBlockWithSmallBlock(gameObjectToDrag);
                                    }
                                    else
                                    {
                                        gameObjectToDrag.transform.localScale = localScaleOriginal;
                                        iTween.MoveTo(gameObjectToDrag, localPosOriginal, 0.2f);
                                        ShowCanvasBuyMagicHat();
                                    }
                                }
                                else
                                {

                                    // A result of 0 means the block was not placed, so it goes
                                    // back to its list slot. Any other value is added to the
                                    // score.
                                    int tileAdded = board.GetComponent<Board>().SetSelectedBlock(gameObjectToDrag);
                                    if (tileAdded == 0)
                                    {
                                        AudioManager.PlaySound(AudioManager.Instance().returned);
                                        // gameObjectToDrag Come Back beacause cannot be add to board
                                        iTween.Stop(gameObjectToDrag);
                                        gameObjectToDrag.transform.localScale = localScaleOriginal;
                                        iTween.MoveTo(gameObjectToDrag, localPosOriginal, 0.5f);
                                    }
                                    else
                                    {
                                        AudioManager.PlaySound(AudioManager.Instance().drop);
                                        lastPointsScored = pointsScored;
                                        pointsScored += tileAdded;
                                        // Integer division gives the thousands reached. For
                                        // example, 980 + 45 = 1025 gives 1, which beats a stored 0
                                        // and starts one hat animation; later drops up to 1999 add
                                        // none.
                                        int currentHat = pointsScored / 1000;
                                        if (currentHat > 0 && currentHat > currentNumHatAdded)
                                        {
                                            currentNumHatAdded = currentHat;
                                            RunAnimationAddMagicHat();
                                        }
                                        pointsAnimDuration = 0.5f;
                                        // The score text counts up from the old score to the new
                                        // one over pointsAnimDuration seconds.
                                        StartCoroutine(Utilities.CoroutineIncreasePoint(textPointsScored, pointsAnimDuration, lastPointsScored, pointsScored));
                                        textPointsAdd.text = "+" + tileAdded;
                                        textPointsAdd.gameObject.SetActive(true);
                                        textPointsAdd.transform.position = gameObjectToDrag.transform.position;
                                        // Two MoveBy tweens overlap. One rises 1 unit over 1 s;
                                        // the other, from 0.3 s, falls 1 unit over 0.4 s and ends
                                        // by calling HideTextPoint on this object.
                                        iTween.MoveBy(textPointsAdd.gameObject, iTween.Hash("amount", new Vector3(0, 1, 0), "time", 1.0f, "easeType", iTween.EaseType.easeOutExpo));
                                        iTween.MoveBy(textPointsAdd.gameObject, iTween.Hash("amount", new Vector3(0, -1, 0), "delay", 0.3f, "time", 0.4f, "easeType", iTween.EaseType.easeOutBack,
                                                      "onComplete", "HideTextPoint", "onCompleteTarget", gameObject));
                                        blockList.GetComponent<BlockList>().RemoveBlock(gameObjectToDrag);

                                    }

                                }
                                // Drag state is cleared after both hat drops and board drops.
                                gameObjectToDrag = null;
                                draggingMode = false;
                            }

                            // After each release during play, the board is asked for a placeable
                            // block. Null ends the game; otherwise the result is cached as the
                            // next hint block.
                            if (gameState == GameController.GameState.Playing)
                            {
                                blockHint = board.GetComponent<Board>().CheckGameOver();
                                if (!blockHint)
                                {
                                    GameOver(false);
                                }
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
        }

    }

    /// <summary>
    /// Reached only by name through iTween's onComplete, so renaming it stops the points label from
    /// hiding.
    /// </summary>
    private void HideTextPoint()
    {
        textPointsAdd.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows a hat badge just above the score text and grows it from half to full scale while its
    /// text fades over 1 s. From 0.9 s it flies to the hat button's screen position and shrinks to
    /// zero.
    /// </summary>
    private void RunAnimationAddMagicHat()
    {
        panelNumHatAdd.gameObject.SetActive(true);
        Color c = textNumHatAdd.color;
        c.a = 1.0f;
        textNumHatAdd.color = c;
        panelNumHatAdd.transform.localScale = Vector3.one;
        //set position to add Magic hat
        Rect rect = textPointsScored.GetComponent<RectTransform>().rect;
        Vector3 position = textPointsScored.transform.position;
        position.y = position.y + rect.height * 0.6f;
        panelNumHatAdd.transform.position = position;
        panelNumHatAdd.transform.localScale = Vector3.one * 0.5f;
        iTween.ScaleTo(panelNumHatAdd.gameObject, iTween.Hash("scale", Vector3.one, "time", 1.0f, "easeType", iTween.EaseType.easeOutElastic));
        StartCoroutine(Utilities.CoroutineFadeOutText(textNumHatAdd, 1.0f));
        iTween.MoveTo(panelNumHatAdd.gameObject, iTween.Hash("position", Camera.main.WorldToScreenPoint(magicHat.transform.position), "delay", 0.9f, "time", 0.7f,
                      "onComplete", "DidRunAnimationAddMagicHat", "onCompleteTarget", gameObject));
        iTween.ScaleTo(panelNumHatAdd.gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "delay", 0.9f, "time", 0.7f));
    }

    /// <summary>
    /// The hat is counted here, when the badge flight completes, so the counter, sound and
    /// particles change together.
    /// </summary>
    private void DidRunAnimationAddMagicHat()
    {
        AudioManager.PlaySound(AudioManager.Instance().newMagicHat);
        iTween.ScaleFrom(textNumMagicHat.gameObject, iTween.Hash("scale", new Vector3(1.5f, 1.5f, 1.5f), "delay", 0f,
                         "time", 1.5f, "easeType", iTween.EaseType.easeOutElastic));
        panelNumHatAdd.gameObject.SetActive(false);
        gameData.numMagicHat++;
        UpdateNumMagicHatText();
        particleMagicHatApply.GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Refreshes the cached hint block from the board without ending the game.
    /// </summary>
    public void CheckGameOVer()
    {
        blockHint = board.GetComponent<Board>().CheckGameOver();
    }

    void OnApplicationQuit()
    {
    }

    // Return the dragged block to its place when the app comes back to the foreground
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
        }
        else
        {
            // On resume, a drag still in progress is cancelled. Tweens stop, and the block snaps
            // back to its list slot and original scale.
            if (draggingMode)
            {
                iTween.Stop(gameObjectToDrag);
                gameObjectToDrag.transform.localScale = localScaleOriginal;
                gameObjectToDrag.transform.position = localPosOriginal;
                draggingMode = false;
            }
        }

    }

    void OnDestroy()
    {
        // Cleared so purchases made outside the game scene add hats to GameData directly instead
        // of calling this destroyed controller.
        sharedGameController = null;
    }

    /// <summary>
    /// Only Bomb and Hard have their own best score and leaderboard; None and Classic share the
    /// classic ones.
    /// </summary>
    public enum GameMode
    {
        None,
        Classic,
        Bomb,
        Hard
    }

    /// <summary>
    /// Only Playing lets Update run the hint timer and handle touches.
    /// </summary>
    public enum GameState
    {
        Playing,
        Pause,
        GameOver
    }

}
