/*
 * Casts an eColor to an index into ten fixed colours. A value below 0 or above 9 throws
 * IndexOutOfRangeException.
 */
using UnityEngine;

public class Palette {

	/// <summary>
	/// One colour for each eColor, in enum order.
	/// </summary>
	static private Color[] Colors = {
		new Color (0.8f, 0.1f, 0.1f),
		new Color (0.1f, 0.6f, 0.2f),
		new Color (0.1f, 0.3f, 0.9f),
		new Color (1.0f, 0.45f, 0.7f),
		new Color (0.95f, 0.85f, 0.1f),
		new Color (0.5f, 0.15f, 0.6f),
		new Color (1.0f, 0.5f, 0.0f),
		new Color (0.45f, 0.3f, 0.15f),
		new Color (0.5f, 0.5f, 0.5f),
		new Color (0.44f, 0.5f, 0.56f)
	};

	public Color GetColor (eColor color) {
		return Colors[(int)color];
	}

}
