/*
 * Precomputes texture-coordinate arrays for frames of sprite sheets laid out in a row: the whole
 * frame, and the halves of a frame cut vertically, horizontally or along either diagonal. Every
 * array is built by Frame before the class is first used; Frame shifts and squeezes points given
 * in one frame's 0-to-1 space into that frame's column of the sheet. The four-point arrays list
 * corners in the order Scenes.Quad gives its vertices, while each diagonal half is a three-point
 * triangle.
 */
using UnityEngine;

/// <summary>
/// Texture coordinates of the sprite sheets. A sheet of eight (or two) frames lies side by side, and frame
/// n spans u from (n-1)/8 to n/8 and v from 0 to 1. The points follow the quad's vertex order (bottom-left,
/// top-left, top-right, bottom-right); the slice halves are StageHandler's slice texture coordinates placed
/// inside the frame, so a cut jewel's halves show the colours of the whole one.
/// </summary>
public class SpriteInfo
{
	/// <summary>
	/// Frame 1 of 8 spans u 0 to 0.125, so its points become (0,0), (0,1), (0.125,1) and (0.125,0).
	/// </summary>
	public static Vector2[] SPRITE_X8_FRAME_01 = Frame(8, 1, 0,0, 0,1, 1,1, 1,0);
	/// <summary>
	/// The vertical cut gives A as the left half, u 0 to 0.0625, and B as the right half, u 0.0625
	/// to 0.125, in frame 1.
	/// </summary>
	public static Vector2[] SPRITE_X8_FRAME_01_VERT_SLICE_A = Frame(8, 1, 0,0, 0,1, 0.5f,1, 0.5f,0);
	public static Vector2[] SPRITE_X8_FRAME_01_VERT_SLICE_B = Frame(8, 1, 0.5f,0, 0.5f,1, 1,1, 1,0);
	/// <summary>
	/// The horizontal cut keeps the full width: A is the top half, v 0.5 to 1, and B the bottom
	/// half, v 0 to 0.5.
	/// </summary>
	public static Vector2[] SPRITE_X8_FRAME_01_HORI_SLICE_A = Frame(8, 1, 0,0.5f, 0,1, 1,1, 1,0.5f);
	public static Vector2[] SPRITE_X8_FRAME_01_HORI_SLICE_B = Frame(8, 1, 0,0, 0,0.5f, 1,0.5f, 1,0);
	/// <summary>
	/// A is the triangle bottom-left, top-left, bottom-right, below the line from top-left to
	/// bottom-right; B is the triangle above that line, so together they fill the frame.
	/// </summary>
	public static Vector2[] SPRITE_X8_FRAME_01_DIALX_SLICE_A = Frame(8, 1, 0,0, 0,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_01_DIALX_SLICE_B = Frame(8, 1, 1,0, 0,1, 1,1);
	/// <summary>
	/// These split along the other diagonal, bottom-left to top-right: A is the upper-left triangle
	/// and B the lower-right one.
	/// </summary>
	public static Vector2[] SPRITE_X8_FRAME_01_DIARX_SLICE_A = Frame(8, 1, 0,0, 0,1, 1,1);
	public static Vector2[] SPRITE_X8_FRAME_01_DIARX_SLICE_B = Frame(8, 1, 0,0, 1,1, 1,0);

	/// <summary>
	/// Frame 2 spans u 0.125 to 0.25, so its vertical halves meet at u 0.1875.
	/// </summary>
	public static Vector2[] SPRITE_X8_FRAME_02 = Frame(8, 2, 0,0, 0,1, 1,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_02_VERT_SLICE_A = Frame(8, 2, 0,0, 0,1, 0.5f,1, 0.5f,0);
	public static Vector2[] SPRITE_X8_FRAME_02_VERT_SLICE_B = Frame(8, 2, 0.5f,0, 0.5f,1, 1,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_02_HORI_SLICE_A = Frame(8, 2, 0,0.5f, 0,1, 1,1, 1,0.5f);
	public static Vector2[] SPRITE_X8_FRAME_02_HORI_SLICE_B = Frame(8, 2, 0,0, 0,0.5f, 1,0.5f, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_02_DIALX_SLICE_A = Frame(8, 2, 0,0, 0,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_02_DIALX_SLICE_B = Frame(8, 2, 1,0, 0,1, 1,1);
	public static Vector2[] SPRITE_X8_FRAME_02_DIARX_SLICE_A = Frame(8, 2, 0,0, 0,1, 1,1);
	public static Vector2[] SPRITE_X8_FRAME_02_DIARX_SLICE_B = Frame(8, 2, 0,0, 1,1, 1,0);

	public static Vector2[] SPRITE_X8_FRAME_03 = Frame(8, 3, 0,0, 0,1, 1,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_03_VERT_SLICE_A = Frame(8, 3, 0,0, 0,1, 0.5f,1, 0.5f,0);
	public static Vector2[] SPRITE_X8_FRAME_03_VERT_SLICE_B = Frame(8, 3, 0.5f,0, 0.5f,1, 1,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_03_HORI_SLICE_A = Frame(8, 3, 0,0.5f, 0,1, 1,1, 1,0.5f);
	public static Vector2[] SPRITE_X8_FRAME_03_HORI_SLICE_B = Frame(8, 3, 0,0, 0,0.5f, 1,0.5f, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_03_DIALX_SLICE_A = Frame(8, 3, 0,0, 0,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_03_DIALX_SLICE_B = Frame(8, 3, 1,0, 0,1, 1,1);
	public static Vector2[] SPRITE_X8_FRAME_03_DIARX_SLICE_A = Frame(8, 3, 0,0, 0,1, 1,1);
	public static Vector2[] SPRITE_X8_FRAME_03_DIARX_SLICE_B = Frame(8, 3, 0,0, 1,1, 1,0);

	public static Vector2[] SPRITE_X8_FRAME_04 = Frame(8, 4, 0,0, 0,1, 1,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_04_VERT_SLICE_A = Frame(8, 4, 0,0, 0,1, 0.5f,1, 0.5f,0);
	public static Vector2[] SPRITE_X8_FRAME_04_VERT_SLICE_B = Frame(8, 4, 0.5f,0, 0.5f,1, 1,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_04_HORI_SLICE_A = Frame(8, 4, 0,0.5f, 0,1, 1,1, 1,0.5f);
	public static Vector2[] SPRITE_X8_FRAME_04_HORI_SLICE_B = Frame(8, 4, 0,0, 0,0.5f, 1,0.5f, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_04_DIALX_SLICE_A = Frame(8, 4, 0,0, 0,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_04_DIALX_SLICE_B = Frame(8, 4, 1,0, 0,1, 1,1);
	public static Vector2[] SPRITE_X8_FRAME_04_DIARX_SLICE_A = Frame(8, 4, 0,0, 0,1, 1,1);
	public static Vector2[] SPRITE_X8_FRAME_04_DIARX_SLICE_B = Frame(8, 4, 0,0, 1,1, 1,0);

	/// <summary>
	/// Frame 5, the last eight-frame sheet frame defined here, spans u 0.5 to 0.625.
	/// </summary>
	public static Vector2[] SPRITE_X8_FRAME_05 = Frame(8, 5, 0,0, 0,1, 1,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_05_VERT_SLICE_A = Frame(8, 5, 0,0, 0,1, 0.5f,1, 0.5f,0);
	public static Vector2[] SPRITE_X8_FRAME_05_VERT_SLICE_B = Frame(8, 5, 0.5f,0, 0.5f,1, 1,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_05_HORI_SLICE_A = Frame(8, 5, 0,0.5f, 0,1, 1,1, 1,0.5f);
	public static Vector2[] SPRITE_X8_FRAME_05_HORI_SLICE_B = Frame(8, 5, 0,0, 0,0.5f, 1,0.5f, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_05_DIALX_SLICE_A = Frame(8, 5, 0,0, 0,1, 1,0);
	public static Vector2[] SPRITE_X8_FRAME_05_DIALX_SLICE_B = Frame(8, 5, 1,0, 0,1, 1,1);
	public static Vector2[] SPRITE_X8_FRAME_05_DIARX_SLICE_A = Frame(8, 5, 0,0, 0,1, 1,1);
	public static Vector2[] SPRITE_X8_FRAME_05_DIARX_SLICE_B = Frame(8, 5, 0,0, 1,1, 1,0);
	/// <summary>
	/// On a two-frame sheet, frame 1 is the left half of the texture, u 0 to 0.5, and frame 2 the
	/// right half, u 0.5 to 1.
	/// </summary>
	public static Vector2[] SPRITE_X2_FRAME_01 = Frame(2, 1, 0,0, 0,1, 1,1, 1,0);
	public static Vector2[] SPRITE_X2_FRAME_02 = Frame(2, 2, 0,0, 0,1, 1,1, 1,0);

	/// <summary>
	/// Maps points given in frame space (u and v from 0 to 1) into frame n of a sheet of count frames.
	/// </summary>
	private static Vector2[] Frame(int count, int n, params float[] uv)
	{
		// Points come as u, v pairs; the integer division drops an odd trailing value.
		Vector2[] coords = new Vector2[uv.Length / 2];
		for (int i = 0; i < coords.Length; i++)
			coords[i] = new Vector2((n - 1 + uv[i * 2]) / count, uv[i * 2 + 1]);
		return coords;
	}
}
