// The host's part of Unity's editor: the scenes and prefabs the game's scripts expect, built in
// code with every field they read set. Art is a blank placeholder sprite with a name; screens are
// laid out in screen pixels (480 x 800), the game's world in camera units (10 high).
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Soomla.Store;

/// <summary>
/// Each builder makes new objects on every call and keeps no state of its own, so a scene or prefab
/// loaded twice gets two separate sets of objects.
/// </summary>
public static class Scenes {
	// One button for each skin ThemeModeController holds.
	const int SkinCount = 4;

	/// <summary>
	/// This has to run before the first scene loads, because Game looks up the Tile, Block and
	/// Explosion prefabs through Host.Prefab while it builds. The stub Resources.Load also asks
	/// Host.Prefab before it looks for a PNG file, so a path registered here wins over an image of
	/// the same name.
	/// </summary>
	public static void Register() {
		Host.RegisterScene("Boot", Boot);
		Host.RegisterScene("MainMenuScene", MainMenu);
		Host.RegisterScene("GameScene", Game);
		Host.RegisterPrefab("Prefab/CanvasNewGame", NewGame);
		Host.RegisterPrefab("Prefab/CanvasSelectSkin", SelectSkin);
		Host.RegisterPrefab("Prefab/CanvasPause", Pause);
		Host.RegisterPrefab("Prefab/CanvasGameOver", GameOver);
		Host.RegisterPrefab("Prefab/CanvasBuyMagicHat", BuyMagicHat);
		Host.RegisterPrefab("Prefab/CanvasMagicHatTutorial", MagicHatTutorial);
		Host.RegisterPrefab("Prefab/CanvasDidRemoveAds", DidRemoveAds);
		Host.RegisterPrefab("Bomb", Bomb);
		Host.RegisterPrefab("Tile", Tile);
		Host.RegisterPrefab("Block", Block);
		Host.RegisterPrefab("Explosion", Explosion);
	}

	/// <summary>
	/// Boot's camera gets MainCameraLoadScene rather than the ThemeModeController that SceneCamera
	/// adds to the other scenes.
	/// </summary>
	static void Boot() {
		GameObject camera = Make("Main Camera", null, 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<MainCameraController>();
		camera.AddComponent<MainCameraLoadScene>();

		GameObject audio = Make("AudioManager", null, 0, 0);
		// All three sources sit on one object, so the order of these assignments is the only thing
		// that tells them apart.
		AudioManager manager = audio.AddComponent<AudioManager>();
		manager.audioSource = audio.AddComponent<AudioSource>();
		manager.audioSourceButton = audio.AddComponent<AudioSource>();
		manager.audioSourceMusic = audio.AddComponent<AudioSource>();
		// Every public AudioClip field gets a clip named after the field, and every AudioClip[]
		// field gets two clips with "a" and "b" added to that name. A field buttonClicked
		// therefore prints "[sound] buttonClicked" when it plays.
		foreach (FieldInfo field in typeof(AudioManager).GetFields()) {
			if (field.FieldType == typeof(AudioClip)) field.SetValue(manager, new AudioClip(field.Name));
			if (field.FieldType == typeof(AudioClip[])) field.SetValue(manager, new AudioClip[] { new AudioClip(field.Name + "a"), new AudioClip(field.Name + "b") });
		}
		// This has to come after the loop, because the loop is what sets buttonClicked and
		// musicBackground.
		manager.audioSourceButton.clip = manager.buttonClicked;
		manager.audioSourceMusic.clip = manager.musicBackground;

		Make("GAv3", null, 0, 0).AddComponent<GoogleAnalyticsV3>();
		Make("StoreEvents", null, 0, 0).AddComponent<StoreEvents>();
		Make("GlobalServices", null, 0, 0).AddComponent<GlobalServices>();
		Make("Admob", null, 0, 0).AddComponent<GoogleMobileAdsDemoScript>();
	}

	static void MainMenu() {
		SceneCamera();
		// At 100 pixels to a world unit, the 720 x 1280 sprite is 7.2 x 12.8 units, the same size
		// as this rect.
		GameObject background = Rect("Background", null, 0, 0, 7.2f, 12.8f).gameObject;
		background.AddComponent<SpriteRenderer>().sprite = new Sprite("Background", 720, 1280);
		background.AddComponent<BackgroundResize>();

		CanvasMainMenu menu = Panel<CanvasMainMenu>("CanvasMainMenu");
		Transform main = menu.panelMain.transform;
		// These positions are local to the main panel, one button every 100 pixels from +200 down
		// to -200.
		Press("ButtonPlay", main, 0, 200, menu.ButtonPlay);
		Press("ButtonLeader", main, 0, 100, menu.ButtonLeader);
		Press("ButtonSettings", main, 0, 0, menu.ButtonSettings);
		Press("ButtonRate", main, 0, -100, menu.ButtonRate);
		Press("ButtonNoAds", main, 0, -200, menu.ButtonNoAds);
		Press("ButtonToogleDayNight", main, 150, 250, menu.ButtonToogleDayNight);
	}

	static void Game() {
		SceneCamera();
		// 480 x 800 is the full screen, so positions under this canvas are screen pixels.
		Canvas canvas = Rect("CanvasMain", null, 0, 0, 480, 800).gameObject.AddComponent<Canvas>();
		// Only the panels' heights are read: 100 canvas units make one world unit.
		RectTransform panelAdmob = Rect("PanelAdmob", null, 0, -4, 6, 200);
		// At 100 canvas units to one world unit, the ad panel is 2 units high and the top panel
		// 1.5. Placed at -4 and 4.25, they cover -5 to -3 and 3.5 to 5, which are the bottom and
		// top strips of the 10-high view around the camera at the origin.
		RectTransform panelTop = Rect("PanelMainMenu", null, 0, 4.25f, 6, 150);

		GameObject boardObject = Make("Board", null, 0, 0);
		Board board = boardObject.AddComponent<Board>();
		board.boardBgrRT = Rect("BoardBgr", boardObject.transform, 0, 0, 10, 10);
		// Two sample tiles with a gap of 5 % of a tile, from which InitBoard measures the grid.
		board.sampleTile1 = Rect("SampleTile1", board.boardBgrRT, -4.5f, 4.5f, 0.95f, 0.95f).gameObject;
		// The two centres are 1 unit apart. -4.5 is the centre of the first of ten columns across
		// the 10-wide background, which runs from -5 to 5.
		board.sampleTile2 = Rect("SampleTile2", board.boardBgrRT, -3.5f, 4.5f, 0.95f, 0.95f).gameObject;
		board.tilePrefab = Host.Prefab("Tile");
		board.testTile = Make("TestTile", null, 0, 0);
		// The Explosion prefab below carries the ParticleSystem that this reads.
		board.particleExplosionPrefab = Host.Prefab("Explosion").GetComponent<ParticleSystem>();

		GameObject trayObject = Make("BlockList", null, 0, 0);
		BlockList tray = trayObject.AddComponent<BlockList>();
		tray.blockPrefab = Host.Prefab("Block");
		tray.tilePrefab = Host.Prefab("Tile");
		// There are three tray slots, one per background.
		tray.listBlockBgr = new GameObject[3];
		for (int i = 0; i < 3; i++) tray.listBlockBgr[i] = Rect("BlockBgr" + i, trayObject.transform, 0, 0, 1, 1).gameObject;

		GameController game = Make("GameController", null, 0, 0).AddComponent<GameController>();
		game.canvasMain = canvas;
		// Both fields point at the same canvas.
		game.mainCanvas = canvas;
		game.panelAdmob = panelAdmob.gameObject;
		game.panelMainMenu = panelTop.gameObject;
		game.menuPanel = Make("MenuPanel", panelTop, 0, 0);
		game.board = boardObject;
		game.blockList = trayObject;
		game.blockPrefab = tray.blockPrefab;
		// The hat sits in the top panel, clear of the board and the tray.
		game.magicHatPos = Make("MagicHatPos", null, 2.2f, 4.25f);
		game.hatPosition = Make("HatPosition", null, 2.2f, 4.25f);
		game.hatBounds = Make("HatBounds", null, 2.2f, 4.25f);
		// Centred at (2.2, 4.25), the 1.2-unit box covers x 1.6 to 2.8 and y 3.65 to 4.85.
		game.hatBounds.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.2f);
		Button hat = Press("ShowCanvasBuyMagicHat", null, 0, 0, game.ShowCanvasBuyMagicHat);
		hat.GetComponent<Image>().sprite = Art("MagicHat");
		game.magicHat = hat.gameObject;
		game.particleMagicHatApply = Make("MagicHatParticles", null, 2.2f, 4.25f);
		game.particleMagicHatApply.AddComponent<ParticleSystem>();
		// It sits just under the hat.
		game.textNumMagicHat = Label("NumMagicHat", null, 2.2f, 3.8f, "0");
		game.panelNumHatAdd = Make("PanelNumHatAdd", null, 0, 0);
		game.textNumHatAdd = Label("NumHatAdd", game.panelNumHatAdd.transform, 0, 0, "+1");
		// It starts inactive, so Commands' show leaves it out until the game turns it on. The same
		// holds for PointsAdd below.
		game.panelNumHatAdd.SetActive(false);
		game.textPointsAdd = Label("PointsAdd", null, 0, 0, "");
		game.textPointsAdd.gameObject.SetActive(false);
		game.textPointsScored = Label("PointsScored", null, 0, 4.4f, "0");
		game.textBestScore = Label("BestScore", null, -1.2f, 4.4f, "0");
		// These positions are local to the top panel.
		Press("PauseGame", panelTop, -2.5f, 0, game.PauseGame);
		Press("ChangeToNextSkin", panelTop, -1.8f, 0, game.ChangeToNextSkin);
	}

	static GameObject NewGame() {
		// Panel supplies the background and main panel. The buttons are stacked 100 pixels apart
		// on the main panel.
		CanvasNewGame screen = Panel<CanvasNewGame>("CanvasNewGame");
		Transform main = screen.panelMain.transform;
		Press("ButtonClassic", main, 0, 150, screen.ButtonClassic);
		Press("ButtonBombMode", main, 0, 50, screen.ButtonBombMode);
		Press("ButtonHardMode", main, 0, -50, screen.ButtonHardMode);
		Press("HidePanelMain", main, 0, -200, screen.HidePanelMain);
		return screen.gameObject;
	}

	/// <summary>
	/// This screen is built without Panel: CanvasSelectSkin is given mainPanel and buttons, not the
	/// panelBgr and panelMain that Panel sets.
	/// </summary>
	static GameObject SelectSkin() {
		GameObject root = Make("CanvasSelectSkin", null, 0, 0);
		root.AddComponent<Canvas>();
		CanvasSelectSkin screen = root.AddComponent<CanvasSelectSkin>();
		screen.mainPanel = Rect("MainPanel", root.transform, 240, 400, 480, 800).gameObject;
		screen.mainPanel.AddComponent<Image>();
		screen.buttons = new Button[SkinCount];
		for (int i = 0; i < SkinCount; i++) {
			// The lambda needs its own copy. If it captured i directly, every button would call
			// ButtonSelect(4) once the loop ended, which is past the last of the four skins.
			int index = i;
			// The button's own Image marks the selection; the child Image shows the skin.
			screen.buttons[i] = Press("ButtonSelect" + i, screen.mainPanel.transform, 0, 250 - 120 * i, () => screen.ButtonSelect(index));
			Rect("Skin", screen.buttons[i].transform, 0, 0, 80, 80).gameObject.AddComponent<Image>().sprite = Art("Skin" + i);
		}
		Press("ButtonBack", screen.mainPanel.transform, 0, -300, screen.ButtonBack);
		return root;
	}

	static GameObject Pause() {
		CanvasPause screen = Panel<CanvasPause>("CanvasPause");
		Transform main = screen.panelMain.transform;
		screen.spriteSoundOn = Art("SoundOn");
		screen.spriteSoundOff = Art("SoundOff");
		screen.spriteMusicOn = Art("MusicOn");
		screen.spriteMusicOff = Art("MusicOff");
		screen.buttonToogleSound = Press("ToogleSound", main, -80, 150, screen.ToogleSound);
		// This is the Image that Press put on the button.
		screen.imgButtonToogleSound = screen.buttonToogleSound.GetComponent<Image>();
		screen.buttonToogleMusic = Press("ToogleMusic", main, 80, 150, screen.ToogleMusic);
		screen.imgButtonToogleMusic = screen.buttonToogleMusic.GetComponent<Image>();
		Press("RestartGame", main, 0, 50, screen.RestartGame);
		Press("BackToHome", main, 0, -50, screen.BackToHome);
		Press("HidePanelMain", main, 0, -150, screen.HidePanelMain);
		return screen.gameObject;
	}

	static GameObject GameOver() {
		CanvasGameOver screen = Panel<CanvasGameOver>("CanvasGameOver");
		Transform main = screen.panelMain.transform;
		// This is the Image that Panel added to the main panel.
		screen.mainImage = screen.panelMain.GetComponent<Image>();
		screen.mainImage.sprite = Art("GameOver");
		screen.spriteBombExploded = Art("BombExploded");
		screen.spriteMessageBombExploded = Art("MessageBombExploded");
		// It is a child of the root, not of panelMain, so it stays visible while the main panel is
		// inactive.
		screen.panelMessage = Rect("PanelMessage", screen.transform, 240, 400, 400, 200).gameObject;
		screen.imageMessage = screen.panelMessage.AddComponent<Image>();
		screen.imageMessage.sprite = Art("OutOfMoves");
		screen.textFinalPoints = Label("FinalPoints", main, 0, 150, "0");
		screen.panelLeftHand = Rect("PanelLeftHand", main, -150, 250, 100, 100).gameObject;
		screen.panelRightHand = Rect("PanelRightHand", main, 150, 250, 100, 100).gameObject;
		Press("RestartGame", main, 0, 0, screen.RestartGame);
		Press("BackToHome", main, 0, -100, screen.BackToHome);
		// The main panel comes after the message.
		screen.panelMain.SetActive(false);
		return screen.gameObject;
	}

	static GameObject BuyMagicHat() {
		CanvasBuyMagicHat screen = Panel<CanvasBuyMagicHat>("CanvasBuyMagicHat");
		Transform main = screen.panelMain.transform;
		Press("ButtonBuyMagicHat", main, 0, 150, screen.ButtonBuyMagicHat);
		Press("ButtonNoAds", main, 0, 50, screen.ButtonNoAds);
		Press("ButtonQuestion", main, 0, -50, screen.ButtonQuestion);
		Press("ButtonBack", main, 0, -150, screen.ButtonBack);
		return screen.gameObject;
	}

	static GameObject MagicHatTutorial() {
		CanvasMagicHatTutorial screen = Panel<CanvasMagicHatTutorial>("CanvasMagicHatTutorial");
		Transform main = screen.panelMain.transform;
		// Both pages share one spot; the second stays inactive until it is turned on.
		screen.textPage = Label("Page", main, 0, 250, "1/2");
		screen.textContent1 = Label("Content1", main, 0, 100, "Drop a block on the magic hat to swap it for a small one.");
		screen.textContent2 = Label("Content2", main, 0, 100, "A magic hat comes with every 1000 points.");
		screen.textContent2.gameObject.SetActive(false);
		Press("ButtonNextPage", main, 0, -200, screen.ButtonNextPage);
		return screen.gameObject;
	}

	static GameObject DidRemoveAds() {
		// The base CanvasGame itself serves here, so its HidePanelMain is the only action on this
		// screen.
		CanvasGame screen = Panel<CanvasGame>("CanvasDidRemoveAds");
		Label("Message", screen.panelMain.transform, 0, 50, "Ads are already removed.");
		Press("HidePanelMain", screen.panelMain.transform, 0, -100, screen.HidePanelMain);
		return screen.gameObject;
	}

	static GameObject Bomb() {
		GameObject bomb = Make("Bomb", null, 0, 0);
		bomb.AddComponent<SpriteRenderer>().sprite = Art("Bomb");
		bomb.AddComponent<Bomb>().textBombCount = Label("BombCount", bomb.transform, 0, 0, "9");
		GameObject warning = Make("BombWarning", bomb.transform, 0, 0);
		warning.AddComponent<SpriteRenderer>().sprite = Art("BombWarning");
		// The explosion clip lasts a second and ends with its event.
		warning.AddComponent<Animator>().AddClipEvent("isExploded", 1, "didExploded");
		// The Animator sends didExploded to its own object, so BombWarning has to be on that same
		// object to receive it.
		warning.AddComponent<BombWarning>();
		// It stays hidden until the game turns it on.
		warning.SetActive(false);
		return bomb;
	}

	static GameObject Tile() {
		GameObject tile = Make("Tile", null, 0, 0);
		// The 100-pixel art is 1 world unit, the same as the tile pitch the sample tiles set.
		tile.AddComponent<SpriteRenderer>().sprite = Art("Tile");
		tile.AddComponent<Tile>();
		return tile;
	}

	static GameObject Block() {
		GameObject block = Make("Block", null, 0, 0);
		block.AddComponent<Block>().tilePrefab = Host.Prefab("Tile");
		// It is a 3D BoxCollider because the stub Physics.Raycast tests only BoxCollider. Its
		// default 1 x 1 size is the box that a touch has to hit.
		block.AddComponent<BoxCollider>();
		return block;
	}

	static GameObject Explosion() {
		GameObject explosion = Make("Explosion", null, 0, 0);
		explosion.AddComponent<ParticleSystem>();
		return explosion;
	}

	/// <summary>
	/// This is the same camera as Boot's, but with ThemeModeController, whose Start colours the
	/// background for day or night.
	/// </summary>
	static void SceneCamera() {
		GameObject camera = Make("Main Camera", null, 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<MainCameraController>();
		camera.AddComponent<ThemeModeController>();
	}

	// A screen that slides in: a canvas with a background and a main panel.
	static T Panel<T>(string name) where T : CanvasGame {
		GameObject root = Make(name, null, 0, 0);
		root.AddComponent<Canvas>();
		T screen = root.AddComponent<T>();
		// Both panels are centred at (240, 400), the middle of the 480 x 800 screen. The main
		// panel's 400 x 600 leaves a 40-pixel margin at each side and 100 pixels at top and
		// bottom.
		screen.panelBgr = Rect("PanelBgr", root.transform, 240, 400, 480, 800).gameObject;
		screen.panelBgr.AddComponent<Image>();
		screen.panelMain = Rect("PanelMain", root.transform, 240, 400, 400, 600).gameObject;
		screen.panelMain.AddComponent<Image>();
		return screen;
	}

	/// <summary>
	/// This makes a plain Transform, for objects placed in world units.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y) {
		GameObject go = new GameObject(name);
		Place(go.transform, parent, x, y);
		return go;
	}

	static RectTransform Rect(string name, Transform parent, float x, float y, float width, float height) {
		// Size is set before Place, so the object is complete by the time it joins its parent.
		RectTransform rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
		rect.size = new Vector2(width, height);
		Place(rect, parent, x, y);
		return rect;
	}

	static void Place(Transform transform, Transform parent, float x, float y) {
		// Position is set after parenting, so x and y are relative to the parent, or world
		// coordinates when the parent is null.
		transform.SetParent(parent);
		transform.localScale = Vector3.one;
		transform.localPosition = new Vector3(x, y);
	}

	static Text Label(string name, Transform parent, float x, float y, string text) {
		// Every label gets the same 200 x 60 box.
		Text label = Rect(name, parent, x, y, 200, 60).gameObject.AddComponent<Text>();
		label.text = text;
		return label;
	}

	// A button named after the method it calls; a press also plays the click.
	static Button Press(string name, Transform parent, float x, float y, UnityAction action) {
		GameObject go = Rect(name, parent, x, y, 300, 80).gameObject;
		go.AddComponent<Image>();
		ButtonAudioSource click = go.AddComponent<ButtonAudioSource>();
		// The source is fetched once, when the button is built, not on each press.
		click.audioSource = AudioManager.AudioSourceButton();
		Button button = go.AddComponent<Button>();
		button.onClick.AddListener(click.PlayButtonClicked);
		// The click listener was added first, so its sound prints before the action's own output.
		button.onClick.AddListener(action);
		return button;
	}

	/// <summary>
	/// At 100 pixels to a unit, every placeholder is 1 x 1 world unit.
	/// </summary>
	static Sprite Art(string name) { return new Sprite(name, 100, 100); }
}
