// Starts the app afresh through the example's scenes and drives it with the example's commands.
// The engine keeps static state, so the tests run one at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	public static string Folder;
	public static StringWriter Output;

	// A new start of the app; with a folder, the saves of an earlier start are kept.
	public static void Start(string folder = null) {
		Reset();
		Folder = folder ?? Directory.CreateTempSubdirectory("blockpuzzle").FullName;
		Application.persistentDataPath = Folder;
		UnityEngine.Random.InitState(3);
		Output = new StringWriter();
		Console.SetOut(Output);
		Scenes.Register();
		Host.LoadScene("Boot");
		Commands.Wait(1);
	}

	public static void Restart() {
		Host.Quit();
		Start(Folder);
	}

	static Dictionary<FieldInfo, object> initial;

	// A fresh process: every static back to its first value, with its collections empty again.
	static void Reset() {
		if (initial == null) {
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type type in new[] { typeof(Host), typeof(GameController) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)) {
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!field.IsLiteral && !field.IsInitOnly) initial[field] = field.GetValue(null);
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> pair in initial) {
			bool collection = pair.Value is ICollection && !(pair.Value is Array);
			pair.Key.SetValue(null, collection ? Activator.CreateInstance(pair.Value.GetType()) : pair.Value);
		}
	}

	public static void Do(params string[] lines) {
		foreach (string line in lines) Commands.Run(line);
		Assert.Empty(Host.Errors);
	}

	public static GameController NewGame(string modeButton = "ButtonClassic") {
		Do("tap ButtonPlay", "wait 0.6", "tap " + modeButton, "wait 1.5");
		return GameController.sharedGameController;
	}

	public static GameData Data { get { return GameData.getSharedGamedata(); } }
	public static Board Board { get { return GameController.sharedGameController.board.GetComponent<Board>(); } }
	public static BlockList Tray { get { return GameController.sharedGameController.blockList.GetComponent<BlockList>(); } }
	public static List<GameObject> Blocks { get { return Tray.listBlocks.Cast<GameObject>().ToList(); } }
	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	// Touches the block, drags it so that its centre ends at the world point, and lets go.
	public static void Drag(GameObject block, Vector3 to) {
		Block b = block.GetComponent<Block>();
		Vector3 lift = new Vector3(0, Mathf.Max(b.blockHeight * 0.5f, Board.tileHeight * 1.5f) + Board.tileHeight);
		Vector3 from = Camera.main.WorldToScreenPoint(block.transform.position);
		Vector3 target = Camera.main.WorldToScreenPoint(to - lift);
		Do(Say("touch", from), Say("move", target), Say("release", target), "wait 0.1");
	}

	static string Say(string command, Vector3 p) { return FormattableString.Invariant($"{command} {p.x} {p.y}"); }

	// Drops the block with its top-left cell on board cell (i, j).
	public static void DropAt(GameObject block, int i, int j) {
		Drag(block, CentreOver(block.GetComponent<Block>(), i, j));
	}

	// Where the block's centre lies when its top-left cell is on board cell (i, j).
	public static Vector3 CentreOver(Block b, int i, int j) {
		return Board.matrix[i, j].transform.position + new Vector3(b.blockWidth / 2 - Board.tileWidth / 2, -(b.blockHeight / 2 - Board.tileHeight / 2));
	}

	// Drops the block on the first place it fits.
	public static int Drop(GameObject block) {
		for (int j = 0; j < 10; j++) {
			for (int i = 0; i < 10; i++) {
				if (Board.CheckBlockCanFillInBoardWithIndex(block, new Vector2(i, j))) {
					int tiles = block.Tiles();
					DropAt(block, i, j);
					return tiles;
				}
			}
		}
		throw new InvalidOperationException("the block fits nowhere");
	}

	public static void Fill(int i, int j) {
		Board.SetTileSelected((GameObject)UnityEngine.Object.Instantiate(Board.tilePrefab), i, j);
	}

	// A block of the given shape, [column, row], lying over board cell (i, j).
	public static GameObject Shape(int[,] shape, int i, int j) {
		GameObject block = (GameObject)UnityEngine.Object.Instantiate(Tray.blockPrefab);
		Block b = block.GetComponent<Block>();
		b.RandomBlock(false, shape, "Red");
		block.transform.position = CentreOver(b, i, j);
		return block;
	}

	public static int Tiles(this GameObject block) { return block.GetComponent<Block>().getPointScrored(); }
}
