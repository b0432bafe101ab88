/*
 * Drives one thrown jewel in the slicing stage. Awake caches components and copies the untouched
 * mesh into shared static arrays. Start paints the mesh from sprite frame arrays, rebuilds
 * two-color jewels as a split shape with a separate partition object, and applies screen-dependent
 * sizes. Update then moves the jewel through a born, live and dead cycle: it stays still until a
 * camera first sees it, travels toward the center, turns back, and is destroyed when it leaves
 * view or after it fades from a hit. Hits come in through OnTriggerEnter on the special-effects
 * layer or through the public AddScore and AddPenalty methods, which update ScoreHandler, spawn
 * effects and set the matching ElementsGenerator slot flag free so that spawn position can be
 * reused.
 */
using UnityEngine;
using System;

/// <summary>
/// Component for one jewel. The static int codes below form several small enumerations that reuse
/// the same numbers; for example VERTICAL, BORN, MOVE_UP and GO_UP are all 0. A value only has
/// meaning against the field it is stored in, so a code from one group must never be compared with
/// a field of another group. The codes are public static fields, not constants, and every
/// comparison in this class reads their current value.
/// </summary>
[System.Serializable]
public class JewelHandler : MonoBehaviour
{
	//Jewel types
	[System.NonSerialized]
	public static int JEWEL_TYPE_A = 0;
	/// <summary>
	/// Type codes run from 0 to 4. The type sets the partition length in Start, the 4:3 jewel scale
	/// (type C is larger), the small diagonal partition offset in Update, and the frame shown by
	/// the penalty flash. It does not choose the jewel's own texture, which comes only from color.
	/// </summary>
	[System.NonSerialized]
	public static int JEWEL_TYPE_B = 1;
	[System.NonSerialized]
	public static int JEWEL_TYPE_C = 2;
	[System.NonSerialized]
	public static int JEWEL_TYPE_D = 3;
	[System.NonSerialized]
	public static int JEWEL_TYPE_E = 4;
	
	//Jewel colors
	[System.NonSerialized]
	public static int MONO_RED = 0;
	/// <summary>
	/// Color codes: 0 to 4 are single colors and 5 to 14 are the ten unordered pairs of those five,
	/// listed as red, blue, green, yellow, purple combinations in that order. Start maps each
	/// single color to one frame array (red SPRITE_X8_FRAME_04, blue 01, green 02, yellow 05,
	/// purple 03). Each pair uses the two frames of its colors, cut into slices.
	/// </summary>
	[System.NonSerialized]
	public static int MONO_BLUE = 1;
	[System.NonSerialized]
	public static int MONO_GREEN = 2;
	[System.NonSerialized]
	public static int MONO_YELLOW = 3;
	[System.NonSerialized]
	public static int MONO_PURPLE = 4;
	[System.NonSerialized]
	public static int RED_BLUE = 5;
	[System.NonSerialized]
	public static int RED_GREEN = 6;
	[System.NonSerialized]
	public static int RED_YELLOW = 7;
	[System.NonSerialized]
	public static int RED_PURPLE = 8;
	[System.NonSerialized]
	public static int BLUE_GREEN = 9;
	[System.NonSerialized]
	public static int BLUE_YELLOW = 10;
	[System.NonSerialized]
	public static int BLUE_PURPLE = 11;
	[System.NonSerialized]
	public static int GREEN_YELLOW = 12;
	[System.NonSerialized]
	public static int GREEN_PURPLE = 13;
	[System.NonSerialized]
	public static int YELLOW_PURPLE = 14;
	
	//Other states
	[System.NonSerialized]
	public static int VERTICAL = 0;
	/// <summary>
	/// Orientation codes 0 to 3 choose how a two-color jewel is split. They pick the StageHandler
	/// vertex set, the UV slice arrays and the partition rotation in Start: none for VERTICAL, 90
	/// degrees for HORIZONTAL, -45 for DIAGONAL_1 and 45 for DIAGONAL_2. The NONE value, -1, is
	/// treated as a single-piece jewel for scoring, explosions and mesh reset.
	/// </summary>
	[System.NonSerialized]
	public static int HORIZONTAL = 1;
	[System.NonSerialized]
	public static int DIAGONAL_1 = 2;
	[System.NonSerialized]
	public static int DIAGONAL_2 = 3;
	/// <summary>
	/// Life-cycle codes for state. State starts at NONE, OnBecameVisible sets BORN, the first
	/// Update after that sets LIVE, and a hit sets DEAD. Update has no branch for NONE, so a jewel
	/// does not move at all until it has been seen by a camera.
	/// </summary>
	[System.NonSerialized]
	public static int BORN = 0;
	[System.NonSerialized]
	public static int LIVE = 1;
	[System.NonSerialized]
	public static int DEAD = 2;
	/// <summary>
	/// moveType codes are set once in Awake from the spawn height. MOVE_UP jewels start below y =
	/// 0, first travel upward and then fall. MOVE_DOWN jewels start at or above 0, first travel
	/// downward and then climb back up.
	/// </summary>
	[System.NonSerialized]
	public static int MOVE_UP = 0;
	[System.NonSerialized]
	public static int MOVE_DOWN = 1;
	/// <summary>
	/// throwState codes. GO_UP is the first leg, during which acceleration shrinks to zero. GO_DW
	/// is the return leg, during which it grows again. The names match the motion of MOVE_UP
	/// jewels; MOVE_DOWN jewels run the same two legs with the y direction flipped.
	/// </summary>
	[System.NonSerialized]
	public static int GO_UP = 0;
	[System.NonSerialized]
	public static int GO_DW = 1;
	/// <summary>
	/// Shared unset marker, used as the starting value of state and as the single-piece value of
	/// orientation.
	/// </summary>
	[System.NonSerialized]
	public static int NONE = -1;
	/// <summary>
	/// Scales every per-frame step: one frame moves the jewel by deltaTime * FALL_FACTOR *
	/// acceleration units. At acceleration 1 and 60 frames per second, that is 0.01667 * 0.75, or
	/// about 0.0125 units per frame.
	/// </summary>
	[System.NonSerialized]
	public static float FALL_FACTOR = 0.75f;
	[System.NonSerialized]
	public static float ACC_MAX = 20.0f;
	/// <summary>
	/// Growth term for the return leg: each frame adds ACC_MID * dt² + dt to acceleration. With dt
	/// = 1/60 that is 2 * 0.000278 + 0.01667, about 0.0172 per frame, or a little over 1 per
	/// second.
	/// </summary>
	[System.NonSerialized]
	public static float ACC_MID = 2.0f;
	/// <summary>
	/// The accelerationFactor value that selects the linear slowdown in Update, where acceleration
	/// drops by dt / 1.35 per frame. Any other value switches to the accelerationFactor * dt² + dt
	/// formula. The test is an exact float equality, so only a field holding exactly 0 takes the
	/// linear path.
	/// </summary>
	[System.NonSerialized]
	public static float ACC_MIN = 0.0f;

	//Default jewel shape information
	[System.NonSerialized]
	public static Vector3[] defaultJewelVertices;
	/// <summary>
	/// These three shape arrays are static, so every jewel shares a single copy. Each Awake that
	/// does not take the sliced-piece path overwrites all three from its own mesh.
	/// ResetMeshDataToDefault later writes them back onto an oriented jewel's mesh.
	/// </summary>
	[System.NonSerialized]
	public static Vector2[] defaultJewelTexCoords;
	[System.NonSerialized]
	public static int[] defaultJewelTriangles;

	//Jewel settings
	public int type = JEWEL_TYPE_A;
	/// <summary>
	/// Set in the inspector and read only in Start, so changing it after Start does not repaint the
	/// jewel.
	/// </summary>
	public int color = MONO_RED;
	/// <summary>
	/// Set together with color. The two-color branches in Start build geometry only for the four
	/// orientation codes. Any value other than NONE also creates a partition object, two explosions
	/// and a score of 2 instead of 1.
	/// </summary>
	public int orientation = NONE;
	/// <summary>
	/// Holds 0 or 1 and is read only by the two-color branches. Start overwrites it with a random
	/// pick whenever orientation is not NONE. A value of 1 swaps which of the two colors takes side
	/// A of the split.
	/// </summary>
	public int colorSwitch = 0;
	/// <summary>
	/// Controls how fast the first leg slows down (see ACC_MIN). Example with 2.0 and dt = 1/60:
	/// each frame removes about 0.0172 from the starting 1.0, so the turn comes after about 58
	/// frames (about 0.97 s) instead of the 1.35 s of the default path.
	/// </summary>
	public float accelerationFactor = ACC_MIN;
	/// <summary>
	/// Starts at NONE; see BORN for the sequence. Once AddScore or OnTriggerEnter has set DEAD,
	/// every hit method returns early and OnBecameInvisible ignores the jewel.
	/// </summary>
	private int state = NONE;
	/// <summary>
	/// The default here is replaced in Awake by the spawn-height test.
	/// </summary>
	private int moveType = MOVE_UP;
	/// <summary>
	/// Starts on the first leg. It switches to GO_DW once, when acceleration reaches zero, and no
	/// code switches it back.
	/// </summary>
	private int throwState = GO_UP;
	/// <summary>
	/// A speed multiplier rather than a true acceleration, because position changes by dt *
	/// FALL_FACTOR * acceleration each frame. It starts at 1.0, falls to 0 on the first leg, is set
	/// to exactly 0 at the turn, and then keeps growing on the return leg until the jewel leaves
	/// view or dies.
	/// </summary>
	private float acceleration = 1.0f;    
	/// <summary>
	/// Latches true on the first OnBecameVisible, so the spawn setup (collider on, thrown sound,
	/// BORN) runs once. OnBecameInvisible acts only on jewels that have been seen.
	/// </summary>
	private bool isVisible;
	/// <summary>
	/// Start colors for the explosion particles in AddScore, filled by Start from color: color 1 is
	/// the first named color of a pair, color 2 the second. Single-color jewels keep color 2 at
	/// white, and the single-color explosion reads only color 1.
	/// </summary>
	private Color particleFXColor1 = Color.white;
	private Color particleFXColor2 = Color.white;

	//Other scripts
	public SliceHandler sliceScript;

	//Mesh filter delaer
	public MeshFilter objectMeshFilter;
	
	//Model mesh
	private Mesh objectMesh;
	
	//Transform delaer
	private Transform objectTransform;
	
	//Renderer delaer
	private Renderer objectRenderer;
	
	//Rigidbody delaer
	private Rigidbody objectRigidbody;
	
	//BoxCollider delaer
	private BoxCollider objectCollider;
	
	//Partition jewel delaer
	private Transform jewelPartitionTransform;
	/// <summary>
	/// Every effect prefab is instantiated at the jewel's position with the prefab's own rotation,
	/// and its z is then forced to StageHandler.STAGE_Z_POS. The sparkle is parented to the jewel,
	/// so it moves and is destroyed with it. Explosions, miss markers, flashes and partitions are
	/// parented to the jewel's parent, so they remain after the jewel is destroyed.
	/// </summary>
	public Transform sparkleEffectPrefab;
	public Transform explodeMonoColorEffectPrefab;
	public Transform explodeBiColorEffectPrefab;
	public Transform missXDwEffectPrefab;
	public Transform missXUpEffectPrefab;
	public Transform jewelFlashEffectPrefab;
	/// <summary>
	/// Created in Start for oriented jewels only. It is a sibling of the jewel, not a child, so
	/// Update copies the jewel's position into it each live frame, and each exit path (leaving
	/// view, trigger kill, AddScore) destroys it explicitly.
	/// </summary>
	public Transform jewelPartitionPrefab;
	
	//Setted State
	public virtual void Awake ()
	{
		// A sliced piece that carries this component is recognized by a SliceHandler that is not
		// the integral part and has a slice count of 0. Such a piece is only moved to the
		// sliced-jewel layer and loses this component, so none of the caching below, Start or
		// Update runs for it. Otherwise the else branch caches components and picks the first move
		// direction: y below 0 gives MOVE_UP, and any y of 0 or more, including exactly 0, gives
		// MOVE_DOWN.
		if(sliceScript != null && !sliceScript.isIntegralPart && sliceScript.sliceCount == 0)
		{
			//Set the layer as SLICED JEWELS
			gameObject.layer = StageHandler.SLICED_JEWELS;
			
			//Disable this script at all
            enabled = false;
            // Destroy removes the component only later in the frame, so setting enabled to false
            // first is what keeps Start and Update from running for this piece in the meantime.
            Destroy(this);
        }
        else
        {
			//Set the mesh filter
			objectMesh = objectMeshFilter.mesh;
	
			//Set the transform
			objectTransform = transform;
	
			//Set the renderer
			objectRenderer = renderer;
	
			//Set the rigidbody
			objectRigidbody = rigidbody;
	
			//Set the box collider
			objectCollider = (BoxCollider)collider;
	
			//Set jewel first move
			if(objectTransform.position.y < 0)
				moveType = MOVE_UP;
			else
                moveType = MOVE_DOWN;
		
			//Set the default jewel shape information
			defaultJewelVertices = objectMesh.vertices;
			// Reading MeshFilter.mesh above gives this jewel its own mesh instance, so the edits
			// in Start stay local to it. The Mesh getters used here return copied arrays, so the
			// shared defaults keep their contents when Start clears and refills the mesh. Because
			// the arrays are static, whichever jewel runs Awake last defines the defaults for all.
			defaultJewelTexCoords = objectMesh.uv;
			// Awake runs before Start, so these arrays are captured before any two-color rebuild.
			// Capturing them after Start would store the split shape instead of the original one.
			defaultJewelTriangles = objectMesh.triangles;
		}
	}
	
	/// <summary>
	/// Paints and shapes the jewel once, using objectMesh and objectTransform cached in Awake. It
	/// picks the random side swap, then sets UVs for a single color or rebuilds the whole mesh for
	/// a pair, and records the particle colors. Oriented jewels then get a partition object sized
	/// by screen aspect and type. Finally, on 4:3 screens the jewel is scaled to 4.5 on all axes,
	/// or to 5.5 by 5 by 5 for type C; other screens keep the prefab scale.
	/// </summary>
	public virtual void Start ()
	{
		// With int bounds, UnityEngine.Random.Range excludes the maximum, so this returns 0 or 1
		// with equal odds. Jewels with orientation NONE keep the inspector value.
		if(orientation != NONE)
			colorSwitch = UnityEngine.Random.Range(0, 2);
		
		//Set the specific textures for different jewels
		//Monochromatics first
		if(color == MONO_RED)
		{
			// Single colors only swap in the UVs of one frame array; the loaded vertices and
			// triangles stay as they are. Unity needs one UV per vertex, so the frame array must
			// match the vertex count of the prefab mesh.
			objectMesh.uv = SpriteInfo.SPRITE_X8_FRAME_04;
			
			//Particle FX
			particleFXColor1 = new Color(0.8f, 0.4f, 0.4f, 1.0f);
		}
		else if(color == MONO_BLUE)
		{
			// Blue uses frame 01, the same frame that every blue pair below uses for its blue
			// half.
			objectMesh.uv = SpriteInfo.SPRITE_X8_FRAME_01;
			
			//Particle FX
			particleFXColor1 = new Color(0.4f, 0.4f, 0.8f, 1.0f);
		}
		else if(color == MONO_GREEN)
		{
			// Green uses frame 02, the frame used for green halves in the pairs below.
			objectMesh.uv = SpriteInfo.SPRITE_X8_FRAME_02;
			
			//Particle FX
			particleFXColor1 = new Color(0.4f, 0.8f, 0.4f, 1.0f);
		}
		else if(color == MONO_YELLOW)
		{
			// Yellow uses frame 05, the frame used for yellow halves in the pairs below.
			objectMesh.uv = SpriteInfo.SPRITE_X8_FRAME_05;
			
			//Particle FX
			particleFXColor1 = new Color(0.8f, 0.8f, 0.4f, 1.0f);
		}
		else if(color == MONO_PURPLE)
		{
			// Purple uses frame 03, the frame used for purple halves in the pairs below.
			objectMesh.uv = SpriteInfo.SPRITE_X8_FRAME_03;
			
			//Particle FX
			particleFXColor1 = new Color(0.8f, 0.4f, 0.8f, 1.0f);
		}
		//Bicolored in the sequence!!
		else if(color == RED_BLUE)
		{
			//Clear the mesh
			objectMesh.Clear();
			
			//Set the vertices
			if(orientation == VERTICAL)
			{
				// Vertical split with eight UVs. uv[i] belongs to vertex i, so indices 0 to 3
				// paint the first four vertices of StageHandler.verticalBiColorJewelVertices (side
				// A) and indices 4 to 7 paint the rest (side B).
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					// With colorSwitch 0, blue (frame 01) takes side A and red (frame 04) takes
					// side B. The colorSwitch 1 branch swaps them, so a red-blue jewel shows
					// either arrangement with equal odds.
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[3];
				}
				
				// Order matters here. After Clear, the vertices go in first, then the UVs of
				// matching length, then the triangles, because Unity checks triangle indices
				// against the vertex count that is current when they are assigned.
				objectMesh.vertices = StageHandler.verticalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.verticalBiColorJewelTriangles;
			}
			else if(orientation == HORIZONTAL)
			{
				// Horizontal split with the same eight-UV layout; only the slice arrays and the
				// StageHandler horizontal vertex and triangle sets differ from the vertical case.
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.horizontalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.horizontalBiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_1)
			{
				// Diagonal splits use three UVs per side, so the array has six entries: 0 to 2
				// from the side A slice and 3 to 5 from the side B slice. The StageHandler
				// diagonal vertex sets must therefore hold six vertices.
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal1BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal1BiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_2)
			{
				// The second diagonal uses the same six-UV layout with the mirrored slice arrays
				// and the StageHandler diagonal-2 geometry.
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal2BiColorJewelVertices;
				objectMesh.uv = tex;
				// After any of the four splits, the local rotation is reset to zero.
				// ResetMeshDataToDefault later replaces this with 180 degrees around y when it
				// puts the default mesh back.
				objectMesh.triangles = StageHandler.diagonal2BiColorJewelTriangles;
			}
			
			//Set the rotation as default
			objectTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			//Particle FX
			particleFXColor1 = new Color(0.8f, 0.4f, 0.4f, 1.0f);
			// The particle colors follow the name order, red first and blue second, whatever
			// colorSwitch chose. They match the tints of the single red and single blue branches.
			particleFXColor2 = new Color(0.4f, 0.4f, 0.8f, 1.0f);
		}
		else if(color == RED_GREEN)
		{
			//Clear the mesh
			objectMesh.Clear();
			
			//Set the vertices
			if(orientation == VERTICAL)
			{
				// Red-green follows the red-blue layout: green (frame 02) takes side A when
				// colorSwitch is 0, and red (frame 04) takes side B.
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.verticalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.verticalBiColorJewelTriangles;
			}
			else if(orientation == HORIZONTAL)
			{
				// Horizontal red-green, with the same side rule as the vertical case above.
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.horizontalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.horizontalBiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_1)
			{
				// Diagonal red-green, with three UVs per side from frames 02 and 04.
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal1BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal1BiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_2)
			{
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal2BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal2BiColorJewelTriangles;
			}
			
			//Set the rotation as default
			objectTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			//Particle FX
			particleFXColor1 = new Color(0.8f, 0.4f, 0.4f, 1.0f);
			// Red tint first and green tint second, the same values as the single red and single
			// green branches.
			particleFXColor2 = new Color(0.4f, 0.8f, 0.4f, 1.0f);
		}
		else if(color == RED_YELLOW)
		{
			//Clear the mesh
			objectMesh.Clear();
			
			//Set the vertices
			if(orientation == VERTICAL)
			{
				// Red-yellow puts yellow (frame 05) on side A and red (frame 04) on side B when
				// colorSwitch is 0, and the reverse when it is 1.
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.verticalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.verticalBiColorJewelTriangles;
			}
			else if(orientation == HORIZONTAL)
			{
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.horizontalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.horizontalBiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_1)
			{
				// Diagonal red-yellow, with six UVs taken from frames 05 and 04.
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal1BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal1BiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_2)
			{
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal2BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal2BiColorJewelTriangles;
			}
			
			//Set the rotation as default
			objectTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			//Particle FX
			particleFXColor1 = new Color(0.8f, 0.4f, 0.4f, 1.0f);
			// Red tint first and yellow tint second.
			particleFXColor2 = new Color(0.8f, 0.8f, 0.4f, 1.0f);
		}
		else if(color == RED_PURPLE)
		{
			//Clear the mesh
			objectMesh.Clear();
			
			//Set the vertices
			if(orientation == VERTICAL)
			{
				// Red-purple puts purple (frame 03) on side A and red (frame 04) on side B for
				// colorSwitch 0.
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.verticalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.verticalBiColorJewelTriangles;
			}
			else if(orientation == HORIZONTAL)
			{
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.horizontalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.horizontalBiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_1)
			{
				// Diagonal red-purple, with six UVs taken from frames 03 and 04.
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal1BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal1BiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_2)
			{
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal2BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal2BiColorJewelTriangles;
			}
			
			//Set the rotation as default
			objectTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			//Particle FX
			particleFXColor1 = new Color(0.8f, 0.4f, 0.4f, 1.0f);
			// Red tint first and purple tint second.
			particleFXColor2 = new Color(0.8f, 0.4f, 0.8f, 1.0f);
		}
		else if(color == BLUE_GREEN)
		{
			//Clear the mesh
			objectMesh.Clear();
			
			//Set the vertices
			if(orientation == VERTICAL)
			{
				// Blue-green puts blue (frame 01) on side A and green (frame 02) on side B for
				// colorSwitch 0.
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.verticalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.verticalBiColorJewelTriangles;
			}
			else if(orientation == HORIZONTAL)
			{
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.horizontalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.horizontalBiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_1)
			{
				// Diagonal blue-green, with six UVs taken from frames 01 and 02.
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal1BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal1BiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_2)
			{
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal2BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal2BiColorJewelTriangles;
			}
			
			//Set the rotation as default
			objectTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			//Particle FX
			particleFXColor1 = new Color(0.4f, 0.4f, 0.8f, 1.0f);
			// Blue tint first and green tint second.
			particleFXColor2 = new Color(0.4f, 0.8f, 0.4f, 1.0f);
		}
		else if(color == BLUE_YELLOW)
		{
			//Clear the mesh
			objectMesh.Clear();
			
			//Set the vertices
			if(orientation == VERTICAL)
			{
				// Blue-yellow puts blue (frame 01) on side A and yellow (frame 05) on side B for
				// colorSwitch 0.
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.verticalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.verticalBiColorJewelTriangles;
			}
			else if(orientation == HORIZONTAL)
			{
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.horizontalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.horizontalBiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_1)
			{
				// Diagonal blue-yellow, with six UVs taken from frames 01 and 05.
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal1BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal1BiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_2)
			{
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal2BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal2BiColorJewelTriangles;
			}
			
			//Set the rotation as default
			objectTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			//Particle FX
			particleFXColor1 = new Color(0.4f, 0.4f, 0.8f, 1.0f);
			// Blue tint first and yellow tint second.
			particleFXColor2 = new Color(0.8f, 0.8f, 0.4f, 1.0f);
		}
		else if(color == BLUE_PURPLE)
		{
			//Clear the mesh
			objectMesh.Clear();
			
			//Set the vertices
			if(orientation == VERTICAL)
			{
				// Blue-purple puts blue (frame 01) on side A and purple (frame 03) on side B for
				// colorSwitch 0.
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.verticalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.verticalBiColorJewelTriangles;
			}
			else if(orientation == HORIZONTAL)
			{
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.horizontalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.horizontalBiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_1)
			{
				// Diagonal blue-purple, with six UVs taken from frames 01 and 03.
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal1BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal1BiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_2)
			{
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal2BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal2BiColorJewelTriangles;
			}
			
			//Set the rotation as default
			objectTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			//Particle FX
			particleFXColor1 = new Color(0.4f, 0.4f, 0.8f, 1.0f);
			// Blue tint first and purple tint second.
			particleFXColor2 = new Color(0.8f, 0.4f, 0.8f, 1.0f);
		}
		else if(color == GREEN_YELLOW)
		{
			//Clear the mesh
			objectMesh.Clear();
			
			//Set the vertices
			if(orientation == VERTICAL)
			{
				// Green-yellow puts green (frame 02) on side A and yellow (frame 05) on side B for
				// colorSwitch 0.
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.verticalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.verticalBiColorJewelTriangles;
			}
			else if(orientation == HORIZONTAL)
			{
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.horizontalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.horizontalBiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_1)
			{
				// Diagonal green-yellow, with six UVs taken from frames 02 and 05.
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal1BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal1BiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_2)
			{
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal2BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal2BiColorJewelTriangles;
			}
			
			//Set the rotation as default
			objectTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			//Particle FX
			particleFXColor1 = new Color(0.4f, 0.8f, 0.4f, 1.0f);
			// Green tint first and yellow tint second.
			particleFXColor2 = new Color(0.8f, 0.8f, 0.4f, 1.0f);
		}
		else if(color == GREEN_PURPLE)
		{
			//Clear the mesh
			objectMesh.Clear();
			
			//Set the vertices
			if(orientation == VERTICAL)
			{
				// Green-purple puts green (frame 02) on side A and purple (frame 03) on side B for
				// colorSwitch 0.
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.verticalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.verticalBiColorJewelTriangles;
			}
			else if(orientation == HORIZONTAL)
			{
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.horizontalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.horizontalBiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_1)
			{
				// Diagonal green-purple, with six UVs taken from frames 02 and 03.
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal1BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal1BiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_2)
			{
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal2BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal2BiColorJewelTriangles;
			}
			
			//Set the rotation as default
			objectTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			//Particle FX
			particleFXColor1 = new Color(0.4f, 0.8f, 0.4f, 1.0f);
			// Green tint first and purple tint second.
			particleFXColor2 = new Color(0.8f, 0.4f, 0.8f, 1.0f);
		}
		else if(color == YELLOW_PURPLE)
		{
			//Clear the mesh
			objectMesh.Clear();
			
			//Set the vertices
			if(orientation == VERTICAL)
			{
				// Yellow-purple puts yellow (frame 05) on side A and purple (frame 03) on side B
				// for colorSwitch 0.
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.verticalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.verticalBiColorJewelTriangles;
			}
			else if(orientation == HORIZONTAL)
			{
				Vector2[] tex = new Vector2[8];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B[3];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A[3];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[0];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[1];
					tex[6] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[2];
					tex[7] = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B[3];
				}
				
				objectMesh.vertices = StageHandler.horizontalBiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.horizontalBiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_1)
			{
				// Diagonal yellow-purple, with six UVs taken from frames 05 and 03.
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal1BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal1BiColorJewelTriangles;
			}
			else if(orientation == DIAGONAL_2)
			{
				Vector2[] tex = new Vector2[6];
				
				if(colorSwitch == 0)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B[2];
				}
				else if(colorSwitch == 1)
				{
					tex[0] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[0];
					tex[1] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[1];
					tex[2] = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A[2];
					tex[3] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[0];
					tex[4] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[1];
					tex[5] = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B[2];
				}
				
				objectMesh.vertices = StageHandler.diagonal2BiColorJewelVertices;
				objectMesh.uv = tex;
				objectMesh.triangles = StageHandler.diagonal2BiColorJewelTriangles;
			}
			
			//Set the rotation as default
			objectTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			
			//Particle FX
			particleFXColor1 = new Color(0.8f, 0.8f, 0.4f, 1.0f);
			// Yellow tint first and purple tint second. These are the last of the ten pairs; a
			// color code outside 0 to 14 matches no branch and keeps the prefab UVs and white
			// particle colors.
			particleFXColor2 = new Color(0.8f, 0.4f, 0.8f, 1.0f);
		}

		//DEFINE JEWEL PARTITION POSITION AND RESPECTIVE COLLIDER
		if(orientation == VERTICAL)//Define the jewel partition for 90 graus jewels
		{
			// Only oriented jewels get a partition. It starts at the jewel's position with the
			// prefab rotation, its z is forced to the stage plane, and it is parented to the
			// jewel's parent rather than to the jewel, so the jewel's own movement does not carry
			// it along.
			jewelPartitionTransform = (Instantiate(jewelPartitionPrefab, objectTransform.position, jewelPartitionPrefab.rotation) as Transform);
			Vector3 tempPos = jewelPartitionTransform.position;
			tempPos.z = StageHandler.STAGE_Z_POS;
			jewelPartitionTransform.position = tempPos;
			jewelPartitionTransform.parent = objectTransform.parent;
			
			//SET COLLIDER SIZE
			if(LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_4_3)
			{
				// Only the y of the local scale changes, which sets the partition's length; x and
				// z keep the prefab values. Vertical lengths on 4:3 screens are 4.3, 3.8, 4.5, 4.3
				// and 4.2 for types A to E. A type outside 0 to 4 keeps the prefab length.
				if(type == JEWEL_TYPE_A)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.3f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_B)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 3.8f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_C)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.5f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_D)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.3f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_E)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.2f;
					jewelPartitionTransform.localScale = tempScale;
				}
			}
			else
			{
				// Vertical lengths on every other screen: 5.0 for types A, C, D and E, and 4.0 for
				// type B.
				if(type == JEWEL_TYPE_A)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 5.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_B)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_C)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 5.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_D)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 5.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_E)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 5.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
			}
		}
		else if(orientation == HORIZONTAL)//Define the jewel partition for horizontal jewels
		{
			jewelPartitionTransform = (Instantiate(jewelPartitionPrefab, objectTransform.position, jewelPartitionPrefab.rotation) as Transform);
			Vector3 tempPos = jewelPartitionTransform.position;
			tempPos.z = StageHandler.STAGE_Z_POS;
			jewelPartitionTransform.position = tempPos;
			jewelPartitionTransform.parent = objectTransform.parent;
			// The horizontal partition is the vertical setup turned 90 degrees about z. Its y
			// scale still sets its length, which now runs along the screen's x axis.
			jewelPartitionTransform.Rotate(0.0f, 0.0f, 90.0f);
			
			//SET COLLIDER SIZE
			if(LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_4_3)
			{
				// Horizontal lengths on 4:3 screens: A 2.4, B 2.4, C 1.55, D 4.3, E 4.0.
				if(type == JEWEL_TYPE_A)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 2.4f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_B)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 2.4f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_C)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 1.55f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_D)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.3f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_E)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
			}
			else
			{
				// Horizontal lengths on other screens: A 2.7, B 2.6, C 1.8, D 4.5, E 4.5.
				if(type == JEWEL_TYPE_A)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 2.7f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_B)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 2.6f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_C)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 1.8f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_D)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.5f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_E)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.5f;
					jewelPartitionTransform.localScale = tempScale;
				}
			}
		}
		else if(orientation == DIAGONAL_1)//Define the jewel partition for -45 graus jewels
		{
			jewelPartitionTransform = (Instantiate(jewelPartitionPrefab, objectTransform.position, jewelPartitionPrefab.rotation) as Transform);
			Vector3 tempPos = jewelPartitionTransform.position;
			tempPos.z = StageHandler.STAGE_Z_POS;
			jewelPartitionTransform.position = tempPos;
			jewelPartitionTransform.parent = objectTransform.parent;
			// DIAGONAL_1 turns the partition -45 degrees about z.
			jewelPartitionTransform.Rotate(0.0f, 0.0f, -45.0f);
			
			//SET COLLIDER SIZE
			if(LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_4_3)
			{
				// Diagonal lengths on 4:3 screens: A 3.3, B 3.5, C 2.0, D 5.5, E 4.0.
				if(type == JEWEL_TYPE_A)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 3.3f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_B)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 3.5f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_C)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 2.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_D)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 5.5f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_E)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
			}
			else
			{
				// Diagonal lengths on other screens: A 3.5, B 4.0, C 2.3, D 6.0, E 4.5.
				if(type == JEWEL_TYPE_A)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 3.5f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_B)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_C)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 2.3f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_D)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 6.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_E)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.5f;
					jewelPartitionTransform.localScale = tempScale;
				}
			}
		}
		else if(orientation == DIAGONAL_2)//Define the jewel partition for 45 graus jewels
		{
			jewelPartitionTransform = (Instantiate(jewelPartitionPrefab, objectTransform.position, jewelPartitionPrefab.rotation) as Transform);
			Vector3 tempPos = jewelPartitionTransform.position;
			tempPos.z = StageHandler.STAGE_Z_POS;
			jewelPartitionTransform.position = tempPos;
			jewelPartitionTransform.parent = objectTransform.parent;
			// DIAGONAL_2 is the +45 degree mirror of DIAGONAL_1 and uses the same length table for
			// both screen cases.
			jewelPartitionTransform.Rotate(0.0f, 0.0f, 45.0f);
			
			//SET COLLIDER SIZE
			if(LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_4_3)
			{
				if(type == JEWEL_TYPE_A)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 3.3f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_B)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 3.5f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_C)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 2.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_D)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 5.5f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_E)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
			}
			else
			{
				if(type == JEWEL_TYPE_A)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 3.5f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_B)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_C)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 2.3f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_D)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 6.0f;
					jewelPartitionTransform.localScale = tempScale;
				}
				else if(type == JEWEL_TYPE_E)
				{
					Vector3 tempScale = jewelPartitionTransform.localScale;
					tempScale.y = 4.5f;
					jewelPartitionTransform.localScale = tempScale;
				}
			}
		}
		
		//SET COLLIDER SIZE AND JEWEL SIZE
		if(LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_4_3)
			if(type != JEWEL_TYPE_C)
				objectTransform.localScale = new Vector3(4.5f, 4.5f, 4.5f);
			else
				objectTransform.localScale = new Vector3(5.5f, 5.0f, 5.0f);
	}
	
	/// <summary>
	/// Runs the per-frame life cycle. While the game is paused it does nothing unless
	/// LoopHandler.needGameOverState is set; in that case jewels keep moving and fading during the
	/// pause.
	/// </summary>
	public virtual void Update ()
	{
		/**
		 * Stop if needed
		 */
		if(LoopHandler.gameInPause && !LoopHandler.needGameOverState)
		{
			// Returning here also skips the BORN sparkle and the DEAD fade, so paused jewels
			// freeze exactly where they are.
			return;
		}
		
		/**
		 * Get the delta time for temporal functions (it can't be > 0.0625f)
		 */
		float deltaTime = Time.deltaTime;
		// The clamp caps one frame's step at what 16 frames per second would give. For example, a
		// 0.2 s hitch moves the jewel as if only 0.0625 s had passed, so it does not jump, and
		// game time runs slower than real time during such frames.
		if(deltaTime > 0.0625f)
		{
			deltaTime = 0.0625f;
		}
		
		/**
		 * NEW STATE MAKING THEM APPEARS
		 */
		if(state == BORN)
		{
			// BORN lasts exactly one frame: a sparkle is spawned as a child of the jewel, so it
			// follows and is destroyed with it, and the state moves to LIVE. The jewel does not
			// move on that frame.
			Transform tempEffect = (Instantiate(sparkleEffectPrefab, objectTransform.position, sparkleEffectPrefab.rotation) as Transform);
			Vector3 tempPos = tempEffect.position;
			tempPos.z = StageHandler.STAGE_Z_POS;
			tempEffect.position = tempPos;
			tempEffect.parent = objectTransform;
        	state = LIVE;
    	}
    	
		/**
		 * LIVE STATE EXECUTING ALL GAME ACTIONS
		 */
    	else if(state == LIVE)
		{
			// For MOVE_UP jewels, the first leg adds to y and the return leg subtracts from it.
			if(moveType == MOVE_UP)
			{
				if(throwState == GO_DW)
				{
					// Return leg: starting from 0, acceleration grows by ACC_MID * dt² + dt each
					// frame, so the speed builds up again at roughly 1 per second.
					acceleration += ACC_MID * deltaTime * deltaTime + deltaTime;
					Vector3 tempPos = objectTransform.position;
					tempPos.y = objectTransform.position.y - deltaTime * FALL_FACTOR * acceleration;
					objectTransform.position = tempPos;
				}
				else if(throwState == GO_UP)
				{
					// First leg with the default factor: removing dt / 1.35 each frame brings
					// acceleration from 1 to 0 after 1.35 s of clamped time, whatever the frame
					// rate. The speed falls linearly from 0.75 to 0, so the jewel covers about
					// 0.75 * 1.35 / 2, or roughly 0.51 units, before turning.
					if(accelerationFactor == ACC_MIN)
						acceleration -= deltaTime / 1.35f;
					else
						acceleration -= accelerationFactor * deltaTime * deltaTime + deltaTime;
					Vector3 tempPos = objectTransform.position;
					tempPos.y = objectTransform.position.y + deltaTime * FALL_FACTOR * acceleration;
					objectTransform.position = tempPos;
					// The sign test catches the step that overshoots below 0. Setting acceleration
					// to exactly 0 makes the return leg start from rest.
					if(acceleration <= 0)
					{
						throwState = GO_DW;
						acceleration = 0;
					}
				}
			}
			else if(moveType == MOVE_DOWN)
			{
				// MOVE_DOWN mirrors MOVE_UP: the return leg adds to y.
				if(throwState == GO_DW)
				{
					acceleration += ACC_MID * deltaTime * deltaTime + deltaTime;
					Vector3 tempPos = objectTransform.position;
					tempPos.y = objectTransform.position.y + deltaTime * FALL_FACTOR * acceleration;
					objectTransform.position = tempPos;
				}
				else if(throwState == GO_UP)
				{
					// The first leg uses the same slowdown rule as MOVE_UP but subtracts from y,
					// carrying a jewel spawned at or above 0 downward.
					if(accelerationFactor == ACC_MIN)
						acceleration -= deltaTime / 1.35f;
					else
						acceleration -= accelerationFactor * deltaTime * deltaTime + deltaTime;
					Vector3 tempPos = objectTransform.position;
					tempPos.y = objectTransform.position.y - deltaTime * FALL_FACTOR * acceleration;
					objectTransform.position = tempPos;
					// The turn at zero works the same way as in the MOVE_UP branch.
					if(acceleration <= 0)
					{
						throwState = GO_DW;
						acceleration = 0;
					}
				}
			}
			// The partition is not a child of the jewel, so its position is copied here on every
			// live frame. It is not moved outside the live state.
			if(jewelPartitionTransform != null)
			{
				jewelPartitionTransform.position = objectTransform.position;
				// Diagonal type B partitions are shifted 0.018 units against their own up axis,
				// and diagonal type A partitions 0.01 units along it. Because the partition is
				// rotated 45 degrees, that axis runs along the diagonal. The offset is added after
				// the position has just been reset to the jewel's, so it does not build up from
				// frame to frame.
				if(type == JEWEL_TYPE_B)
				{
					if(orientation == DIAGONAL_1 || orientation == DIAGONAL_2)
						jewelPartitionTransform.position += jewelPartitionTransform.up * -0.018f;
				}
				if(type == JEWEL_TYPE_A)
				{
					if(orientation == DIAGONAL_1 || orientation == DIAGONAL_2)
						jewelPartitionTransform.position += jewelPartitionTransform.up * 0.01f;
				}
			}
		}
		
		/**
		 * Dying state caused by accidental trigger
		 * This state is needed to avoid wrong score
		 * when sliced also
		 */
		else if(state == DEAD)
		{
			// Renderer.material gives this renderer its own material instance, so only this jewel
			// fades. Alpha drops by dt each frame, so starting from 1 it takes one second of
			// clamped time, about 60 frames at 60 frames per second.
			Color tempMaterialColor = objectRenderer.material.color;
			tempMaterialColor.a = objectRenderer.material.color.a - deltaTime;
			objectRenderer.material.color = tempMaterialColor;
			// Once fully transparent, the jewel frees the slot named by its tag and destroys
			// itself. Both paths that set DEAD have already destroyed the partition. A tag
			// matching none of the five slots frees nothing.
			if(objectRenderer.material.color.a <= 0)
			{
				if(CompareTag(StageHandler.SLOT_A))
					ElementsGenerator.isPosSlotAFree = true;
				else if(CompareTag(StageHandler.SLOT_B))
					ElementsGenerator.isPosSlotBFree = true;
				else if(CompareTag(StageHandler.SLOT_C))
					ElementsGenerator.isPosSlotCFree = true;
				else if(CompareTag(StageHandler.SLOT_D))
					ElementsGenerator.isPosSlotDFree = true;
				else if(CompareTag(StageHandler.SLOT_E))
					ElementsGenerator.isPosSlotEFree = true;
				// Destroying the jewel's game object also removes the sparkle child and this
				// component.
				Destroy(gameObject);
			}
		}
	}
	/**
	* When object becomes visible
	*/	
	public virtual void OnBecameVisible ()
	{
		//Check if the object is really visible due ?bug?
		if(!isVisible)
		{
			//Set this object as visible
			isVisible = true;
			
			//Enable the box collider
			objectCollider.enabled = true;
			
			//Play the sound FX
			AudioManager.PlaySoundFX(AudioManager.ELEMENT_THROWN);
			
			//Start to move
			state = BORN;
		}
	}
	
	/**
	 * When object becomes invisible
	 */
	public virtual void OnBecameInvisible()
	{
		//Check if the object has been already removed
		if(isVisible && state != DEAD)
		{
			// Runs only for a jewel that was seen at least once (isVisible is set only by
			// OnBecameVisible) and is not already fading. Such a jewel frees its slot first, so
			// the generator can reuse the spawn position whether or not the exit costs a life.
			if(CompareTag(StageHandler.SLOT_A))
				ElementsGenerator.isPosSlotAFree = true;
			else if(CompareTag(StageHandler.SLOT_B))
				ElementsGenerator.isPosSlotBFree = true;
			else if(CompareTag(StageHandler.SLOT_C))
				ElementsGenerator.isPosSlotCFree = true;
			else if(CompareTag(StageHandler.SLOT_D))
				ElementsGenerator.isPosSlotDFree = true;
			else if(CompareTag(StageHandler.SLOT_E))
				ElementsGenerator.isPosSlotEFree = true;
			// A life is lost only when the jewel's SliceHandler still reports LIVE_OBJECT and the
			// player has points left, so this counter never goes below 0 here. Jewels without a
			// slice script leave without a penalty.
			if(StageHandler.playerLifePoints > 0 && sliceScript != null && sliceScript.sliceState == SliceHandler.LIVE_OBJECT)
			{
				StageHandler.playerLifePoints--;
				AudioManager.PlaySoundFX(AudioManager.MISSED_JEWEL);
				Transform tempMissedEffect = null;
				// The miss marker is chosen by the half of the screen the jewel left from: y at or
				// above 0 uses the upper prefab, below 0 the lower one.
				if(objectTransform.position.y >= 0)
					tempMissedEffect = missXUpEffectPrefab;
				else
					tempMissedEffect = missXDwEffectPrefab;
				Vector3 tempPos;
				Transform tempEffect = (Instantiate(tempMissedEffect, objectTransform.position, tempMissedEffect.rotation) as Transform);
				// The marker keeps the jewel's x but is moved to a fixed y from JewelMissedEffect
				// for that half, then to the stage z, so misses always show at the same height.
				if(objectTransform.position.y >= 0)
				{
					tempPos = tempEffect.position;
					tempPos.y = JewelMissedEffect.DEFAULT_Y_UP_POS;
					tempEffect.position = tempPos;
				}
				else
				{
					tempPos = tempEffect.position;
					tempPos.y = JewelMissedEffect.DEFAULT_Y_DW_POS;
					tempEffect.position = tempPos;
				}
				tempPos = tempEffect.position;
				tempPos.z = StageHandler.STAGE_Z_POS;
				tempEffect.position = tempPos;
				tempEffect.parent = objectTransform.parent;
			}
			// The partition is destroyed before the jewel because it is a sibling and would
			// otherwise stay in the scene.
			if(jewelPartitionTransform != null)
				Destroy(jewelPartitionTransform.gameObject);
            Destroy(gameObject);
        }
	}
	/**
	* Check trigger enter
	*/
	public virtual void OnTriggerEnter (Collider other)
	{
		//Bypass if jewel is disabled
		if(state == DEAD)
			return;
			
		//Instance
		if(StageHandler.playerState == StageHandler.LIVE)
		{
			// Contacts count only while StageHandler.playerState is LIVE; in any other player
			// state they are ignored.
			int layer = other.gameObject.layer;
			// A contact from the special-effects layer kills a live jewel and scores 1 for a
			// single-piece jewel or 2 for an oriented one. Unlike AddScore, this path spawns no
			// explosion and does not free the slot itself; the DEAD branch of Update fades the
			// jewel and frees the slot afterwards. A jewel still in BORN is ignored.
			if(layer == StageHandler.SPECIAL_EFFECTS && state == LIVE)
			{
				//Dead state
				state = DEAD;
			
				//Increase the counter score
				if(orientation == NONE)
					ScoreHandler.ComputeScore(1, true, objectTransform.position);
				else
					ScoreHandler.ComputeScore(2, true, objectTransform.position);
				// jewelsCount goes up by one per kill, whether the jewel has one color or two. The
				// collider is then removed, so the dead jewel no longer takes part in trigger
				// contacts.
				ScoreHandler.jewelsCount++;
			
				//Now remove the collider avoiding be detected by others special effects
				Destroy(objectCollider);
			
				//Destroy the partition jewel if existed
				if(jewelPartitionTransform != null)
					Destroy(jewelPartitionTransform.gameObject);
			}
		}
	}
	/**
	 * When touched by a special effect under Y center position
	 */
	public virtual void AddScore(bool b)
	{
		//Bypass if jewel is disabled
		if(state == DEAD)
			return;
		
		//Dead state, as in OnTriggerEnter, so the jewel scores and frees its slot once
		state = DEAD;
		
		//Set the solt pos as free
		if(CompareTag(StageHandler.SLOT_A))
			ElementsGenerator.isPosSlotAFree = true;
		else if(CompareTag(StageHandler.SLOT_B))
			ElementsGenerator.isPosSlotBFree = true;
		else if(CompareTag(StageHandler.SLOT_C))
			ElementsGenerator.isPosSlotCFree = true;
		else if(CompareTag(StageHandler.SLOT_D))
			ElementsGenerator.isPosSlotDFree = true;
		else if(CompareTag(StageHandler.SLOT_E))
			ElementsGenerator.isPosSlotEFree = true;
		
		/**
		* Create a effect from an special effect place keeping the same rotation from the particle system
		*/
		Transform tempEffect = null;
		// AddScore sets the slot free immediately and leaves the collider in place. The DEAD fade
		// in Update frees the same slot again when it finishes, which only sets the same flag to
		// true a second time.
		Transform tempEffect2 = null;
		// A single-piece jewel gets one explosion from the mono-color prefab. An oriented jewel
		// gets two explosions from the bicolor prefab at the same spot, one per particle color.
		if(orientation == NONE)
		{
			tempEffect = (Instantiate(explodeMonoColorEffectPrefab, objectTransform.position, explodeMonoColorEffectPrefab.rotation) as Transform);
			Vector3 tempPos = tempEffect.position;
			tempPos.z = StageHandler.STAGE_Z_POS;
			tempEffect.position = tempPos;
			tempEffect.parent = objectTransform.parent;
			// startColor sets the color that newly emitted particles start with, so each burst
			// takes this jewel's tint.
			tempEffect.particleSystem.startColor = particleFXColor1;
		}
		else
		{
			tempEffect = (Instantiate(explodeBiColorEffectPrefab, objectTransform.position, explodeBiColorEffectPrefab.rotation) as Transform);
			Vector3 tempPos = tempEffect.position;
			tempPos.z = StageHandler.STAGE_Z_POS;
			tempEffect.position = tempPos;
			tempEffect.parent = objectTransform.parent;
			tempEffect.particleSystem.startColor = particleFXColor1;
			// The second burst is a separate instance of the same prefab, tinted with the second
			// color of the pair.
			tempEffect2 = (Instantiate(explodeBiColorEffectPrefab, objectTransform.position, explodeBiColorEffectPrefab.rotation) as Transform);
			tempPos = tempEffect2.position;
			tempPos.z = StageHandler.STAGE_Z_POS;
			tempEffect2.position = tempPos;
			tempEffect2.parent = objectTransform.parent;
			tempEffect2.particleSystem.startColor = particleFXColor2;
		}
		
		/**
		* Modify the score and respective renderer values
		*/
		if(orientation == NONE)
			ScoreHandler.ComputeScore(1, true, objectTransform.position);
		else
			ScoreHandler.ComputeScore(2, true, objectTransform.position);
		// Scoring follows the effects and the partition is removed last. The jewel itself is not
		// destroyed here; it fades out through the DEAD branch of Update.
		ScoreHandler.jewelsCount++;
		
		//Destroy the partition jewel if existed
		if(jewelPartitionTransform != null)
			Destroy(jewelPartitionTransform.gameObject);
	}
	
	/**
	 * When touched by a special effect above Y center position
	 */
	public virtual void AddPenalty()
	{
		//Bypass if jewel is disabled
		if(state == DEAD)
			return;
		
		//Reset the currentHitsCombo attribute
		ScoreHandler.ResetCurrentHitsCombo();
		
		/**
		* Create a effect from an special effect place keeping the same rotation from the particle system
		*/
		Transform tempEffect = (Instantiate(jewelFlashEffectPrefab, objectTransform.position, jewelFlashEffectPrefab.rotation) as Transform);
		// AddPenalty never changes state, so each call on a live jewel resets the combo and spawns
		// another flash. It neither scores the jewel nor removes it.
		Vector3 tempPos = tempEffect.position;
		tempPos.z = StageHandler.STAGE_Z_POS;
		tempEffect.position = tempPos;
		tempEffect.parent = objectTransform.parent;
		// On 4:3 screens the flash takes the same fixed scales Start gave the jewel: 4.5 on all
		// axes, or 5.5 by 5 by 5 for type C. On other screens only type C copies the jewel's
		// current scale, and other types keep the flash prefab's scale.
		if(LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_4_3)
		{
			if(type != JEWEL_TYPE_C)
				tempEffect.localScale = new Vector3(4.5f, 4.5f, 4.5f);
			else
				tempEffect.localScale = new Vector3(5.5f, 5.0f, 5.0f);
		}
		else
		{
			if(type == JEWEL_TYPE_C)
				tempEffect.localScale = objectTransform.localScale;
		}
		
		/**
		* Modify the effect UVs
		*/
		Mesh tempMesh = (tempEffect.GetComponent(typeof(MeshFilter)) as MeshFilter).mesh;
		// The flash's own mesh instance gets a frame picked by type: A 01, B 02, C 03, D 04, E 05.
		// Since type and color are separate fields, this frame need not match the frame Start used
		// for the jewel.
		if(type == JEWEL_TYPE_A)
			tempMesh.uv = SpriteInfo.SPRITE_X8_FRAME_01;
		else if(type == JEWEL_TYPE_B)
			tempMesh.uv = SpriteInfo.SPRITE_X8_FRAME_02;
		else if(type == JEWEL_TYPE_C)
			tempMesh.uv = SpriteInfo.SPRITE_X8_FRAME_03;
		else if(type == JEWEL_TYPE_D)
			tempMesh.uv = SpriteInfo.SPRITE_X8_FRAME_04;
		else if(type == JEWEL_TYPE_E)
			tempMesh.uv = SpriteInfo.SPRITE_X8_FRAME_05;
	}
	
	/// <summary>
	/// Undoes the rebuild that Start makes for oriented jewels: it clears the mesh, writes back the
	/// shared default arrays from Awake in vertex, UV, triangle order, and turns the jewel 180
	/// degrees around y. Single-piece jewels are left untouched. Because the defaults are static,
	/// the restored shape is the one read by the most recent non-sliced Awake of any jewel.
	/// </summary>
	public virtual void ResetMeshDataToDefault()
	{
		if(orientation != NONE)
		{
			// Clear comes first so the default triangle indices are checked against the default
			// vertex count rather than against the six or eight vertices of the split shape.
			objectMesh.Clear();
			objectMesh.vertices = defaultJewelVertices;
			objectMesh.uv = defaultJewelTexCoords;
			objectMesh.triangles = defaultJewelTriangles;
			objectTransform.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
		}
	}
}
