using UnityEngine;

/// <summary>
/// The block shapes, each an int matrix indexed [column, row] with 1 for a tile, and the colour
/// each shape is drawn in (a sprite under "Skin/").
/// </summary>
public static class BlockRandomData {

	static string[] colors = { "Blue", "Cyan", "Green", "Orange", "Pink", "Purple", "Red", "Yellow" };

	// The first three are the small shapes: 1x1, 1x2 and 2x1.
	static int[][,] shapes = {
		new int[,] { { 1 } },
		new int[,] { { 1, 1 } },
		new int[,] { { 1 }, { 1 } },
		new int[,] { { 1, 1, 1 } },
		new int[,] { { 1 }, { 1 }, { 1 } },
		new int[,] { { 1, 1, 1, 1 } },
		new int[,] { { 1 }, { 1 }, { 1 }, { 1 } },
		new int[,] { { 1, 1, 1, 1, 1 } },
		new int[,] { { 1 }, { 1 }, { 1 }, { 1 }, { 1 } },
		new int[,] { { 1, 1 }, { 1, 1 } },
		new int[,] { { 1, 1, 1 }, { 1, 1, 1 }, { 1, 1, 1 } },
		new int[,] { { 1, 1 }, { 1, 0 } },
		new int[,] { { 1, 1 }, { 0, 1 } },
		new int[,] { { 1, 0 }, { 1, 1 } },
		new int[,] { { 0, 1 }, { 1, 1 } },
		new int[,] { { 1, 1, 1 }, { 1, 0, 0 }, { 1, 0, 0 } },
		new int[,] { { 1, 1, 1 }, { 0, 0, 1 }, { 0, 0, 1 } },
		new int[,] { { 1, 0, 0 }, { 1, 0, 0 }, { 1, 1, 1 } },
		new int[,] { { 0, 0, 1 }, { 0, 0, 1 }, { 1, 1, 1 } }
	};

	static int numSmallShapes = 3;

	static string[] shapeColors = new string[shapes.Length];

	/// <summary>
	/// Deals a colour to every shape anew.
	/// </summary>
	public static void RandomShapeColors () {
		for (int i = 0; i < shapes.Length; i++) {
			shapeColors[i] = colors[Random.Range (0, colors.Length)];
		}
	}

	/// <summary>
	/// A random shape, from the small ones when isSmall; shapeName gets the shape's colour.
	/// </summary>
	public static int[,] getRandomShapeData2 (bool isSmall, out string shapeName) {
		int index = Random.Range (0, isSmall ? numSmallShapes : shapes.Length);
		shapeName = shapeColors[index];
		return shapes[index];
	}
}
