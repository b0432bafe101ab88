/*
 * Splits a sliceable object into two falling halves when a swipe crosses it, then fades the halves
 * out and, if autoRegen is set, fades the original back in. SliceObject checks the swipe angle
 * against the jewel's required orientation and clones the object twice. CalculateSliceDirection
 * gives each clone half-mesh geometry, UVs and a halved box collider, and SliceObject then pushes
 * the clones apart. The clones carry isIntegralPart false from the moment of cloning, so Update on
 * them runs the live-to-fading timeline, while Update on the original runs the
 * sliced-to-regenerating timeline. sliceState, isSlicingStarted, sliceCount and the timers are
 * shared by these methods, and Start resets them on every new instance, clones included.
 */
using UnityEngine;

[System.Serializable]
public class SliceHandler : MonoBehaviour  {
	
	// CONSTANTS
	[System.NonSerialized] public static int LIVE_OBJECT = 0;
	[System.NonSerialized] public static int SLICED_OBJECT = 1;
	[System.NonSerialized] public static int FADING_OBJECT = 2;
	[System.NonSerialized] public static int REGENERATING_OBJECT = 3;
	/// <summary>
	/// Minimum gap between accepted slices; SliceObject needs sliceTimer above it and then
	/// subtracts it, so leftover time carries over instead of being reset.
	/// </summary>
	[System.NonSerialized] public static float SLICE_TTL = 0.1f;		// time of life in seconds
	/// <summary>
	/// How long a cut half stays fully visible before Update starts fading it.
	/// </summary>
	[System.NonSerialized] public static float FINAL_PARTS_TTL = 0.25f;		// time of life in seconds
	/// <summary>
	/// How long the original stays hidden after a slice before Update starts fading it back in,
	/// when autoRegen is set.
	/// </summary>
	[System.NonSerialized] public static float INTEGRAL_PART_TTL = 1.0f;		// time of life in seconds
	
	// PUBLIC SERIALIZABLE FIELDS
	public int sliceCount = 1;
	public int sliceState = LIVE_OBJECT;
	public Color sliceColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	/// <summary>
	/// When set, finished halves are destroyed; when clear, their GameObject is only deactivated.
	/// </summary>
	public bool autoDestruct;
	/// <summary>
	/// When set, a sliced original is hidden rather than deactivated and later fades back in
	/// through Update.
	/// </summary>
	public bool autoRegen;
	/// <summary>
	/// True for the whole object, false for cut halves. SliceObject clears it only while cloning,
	/// so each half is created with false while the original keeps its own value.
	/// </summary>
	public bool isIntegralPart = true;
	/// <summary>
	/// Set by a successful slice and cleared when regeneration completes; while set, SliceObject
	/// refuses further slices.
	/// </summary>
	public bool isSlicingStarted;
	
	// PRIVATE FIELDS
	private float finalPartsTimer = 0.0f;		// time of life counter in seconds
	/// <summary>
	/// Advances on the original while SLICED_OBJECT with autoRegen, up to INTEGRAL_PART_TTL.
	/// </summary>
	private float integralPartTimer = 0.0f;		// time of life counter in seconds
	/// <summary>
	/// Accumulates unclamped frame time, unlike the other timers, and is reduced by SLICE_TTL for
	/// each slice attempt that passes the first check.
	/// </summary>
	private float sliceTimer = 0.0f;			// time of waiting between slices in seconds
	/// <summary>
	/// Last swipe vector passed to SliceObject.
	/// </summary>
	private Vector3 sliceVector = new Vector3(0.0f, 0.0f, 0.0f);
	
	// REFERENCE FIELDS
	public JewelHandler jewelScript;								// Jewel Controller script attached to the jewel
	/// <summary>
	/// Consulted only when jewelScript is null; its ApplyEffect runs on a slice.
	/// </summary>
	public ExtraElementHandler extraElementScript;					// Extra Element Controller script attached to the jewel
	private Transform objectTransform;							// Transform component of object
	private Renderer objectRenderer;							// Renderer component of object
	private Rigidbody objectRigidbody;							// Rigidbody component of object
	private BoxCollider objectCollider;							// Collider component of object
	/// <summary>
	/// Cloned at the object's position on every successful slice and parented alongside it.
	/// </summary>
	public Transform sliceEffectPrefab;							// Prefab of the slice effect
	
	//
	// Initialize the script
	//
	public virtual void Awake() {
		// Components are cached once. The cast requires the object's collider to be a BoxCollider,
		// because CalculateSliceDirection halves its size and shifts its center.
		objectTransform = transform;
		objectRenderer = renderer;
		objectCollider = (BoxCollider)collider;
		objectRigidbody = rigidbody;
		
		// Caps the count at one slice per life; values of 0 or below pass unchanged, and 0 makes
		// the object unsliceable from the start.
		if(sliceCount > 1) sliceCount = 1;
	}
	
	//
	// Initialization of the data after the first frame
	//
	public virtual void Start() {
		// Start also runs on each clone, and Instantiate copies serialized fields, so a half
		// begins with the source's SLICED_OBJECT and isSlicingStarted true; these resets return it
		// to LIVE_OBJECT so it follows the fading timeline.
		sliceState = LIVE_OBJECT;
		isSlicingStarted = false;
		finalPartsTimer = 0.0f;
		integralPartTimer = 0.0f;
	}
	
	//
	// Called every frame
	//
	public virtual void Update() {
		// Exit here if the Game was set to Pause
		if((LoopHandler.gameInPause) && (!LoopHandler.needGameOverState)) return;
		
		// Useful variables
		var deltaTime = Time.deltaTime;
		// Clamps the step to 1/16 s so a long frame advances fades and timers by at most 0.0625 s;
		// for example, a 0.2 s hitch lowers alpha by only 0.125 instead of 0.4.
		if(deltaTime > 0.0625f) deltaTime = 0.0625f;
		// The slice cooldown uses the raw frame time, so a hitch can bank more than one SLICE_TTL;
		// for example, 0.35 s leaves 0.25 after one accepted slice.
		sliceTimer += Time.deltaTime;
			
		// Check the slice final state
		if((sliceState == LIVE_OBJECT) && (!isIntegralPart)) {
			finalPartsTimer += deltaTime;
			if(finalPartsTimer >= FINAL_PARTS_TTL) {
				sliceState = FADING_OBJECT;
			}
					
		} else if((sliceState == FADING_OBJECT) && (!isIntegralPart)) {
			// Fades at 2 alpha units per second, so a half at alpha 1 reaches 0 after 0.5 s of
			// clamped frame time. Renderer.material returns this renderer's own material instance,
			// so the fade leaves the shared asset and the other half untouched.
			var alpha = objectRenderer.material.color.a - deltaTime*2.0f;
			var fadeColor = objectRenderer.material.color;
			fadeColor.a = alpha;
			objectRenderer.material.color = fadeColor;
			// Once alpha reaches or passes 0, it is pinned to exactly 0 before the half is
			// removed.
			if(objectRenderer.material.color.a <= 0) {
				alpha = 0.0f;
				fadeColor = objectRenderer.material.color;
				fadeColor.a = alpha;
				objectRenderer.material.color = fadeColor;
				// Destroy removes the half; otherwise it is deactivated, which also stops further
				// Update calls on it.
				if(autoDestruct) Destroy(gameObject); else gameObject.active = false;
			}
		}
		
		// Check the regeneration state
		if((sliceState == SLICED_OBJECT) && (autoRegen)) {
			integralPartTimer += deltaTime;
			if(integralPartTimer >= INTEGRAL_PART_TTL) {
				sliceState = REGENERATING_OBJECT;
			}
					
		} else if ((sliceState == REGENERATING_OBJECT) && (autoRegen)) {
			// Always true on entry, since integralPartTimer is only reset once the fade-in
			// completes.
			if(integralPartTimer >= INTEGRAL_PART_TTL) {
				
				// Fades in at 2 alpha units per second from the 0 set by SliceObject, so reaching
				// full opacity takes 0.5 s.
				var alpha = objectRenderer.material.color.a + deltaTime*2.0f;
				var regenColor = objectRenderer.material.color;
				regenColor.a = alpha;
				objectRenderer.material.color = regenColor;
				if(objectRenderer.material.color.a >= 1) {
					// Gives back the slice consumed by SliceObject; with the Awake cap, this
					// returns sliceCount from 0 to 1.
					if(isSlicingStarted) sliceCount += 1;
					// Back to a live whole object: clearing isSlicingStarted lets SliceObject
					// accept again, and zeroing the timers prepares the next cycle.
					sliceState = LIVE_OBJECT;
					isSlicingStarted = false;
					finalPartsTimer = 0.0f;
					integralPartTimer = 0.0f;
					alpha = 1.0f;
					regenColor = objectRenderer.material.color;
					regenColor.a = alpha;
					objectRenderer.material.color = regenColor;
					// Undoes what SliceObject did to hide the original, re-enabling the collider
					// and rigidbody collisions so the object can be hit again.
					objectCollider.enabled = true;
					objectRigidbody.WakeUp();
					objectRigidbody.detectCollisions = true;
				}
			}
		}
	}
	
	//
	// Function for managing the become visible event
	//
	public virtual void OnBecameVisible() {
		// Re-enables the component, and with it Update, whenever a renderer of this object comes
		// into view.
		enabled = true;	
	}
	
	//
	// Function for managing the become invisible event
	//
	public virtual void OnBecameInvisible() {
		// The whole object is kept when off-screen; only halves are removed.
		if(isIntegralPart) return;
		
		// Halves that fall out of view are removed at once, without waiting for the fade to
		// finish.
		if(autoDestruct) Destroy(gameObject); else gameObject.active = false;
	}
	
	//
	// Function to manage the slice of the jewel
	//
	public virtual void SliceObject(Vector3 sliceVec) {
		// A slice is accepted only when the object is not already sliced, no slice is in progress,
		// a slice remains, and more than SLICE_TTL has built up; any other call does nothing.
		if((sliceState != SLICED_OBJECT) && (isSlicingStarted == false) && (sliceCount != 0) && (sliceTimer > SLICE_TTL)) {
			
			// Decrement time to wait slice count divisor
			sliceTimer -= SLICE_TTL;
			
			//Get the slice vector values
			sliceVector = sliceVec;
			
			// Compute the slice direction
			var sliceAngle = ComputeOrientedAngleFast(sliceVector, objectTransform.up);
			// sliceAngle is a signed angle in degrees, in [-180, 180], measured from the object's
			// up axis. The bands below test its magnitude, so a swipe and its reverse fall in the
			// same band.
			var sliceModule = sliceAngle;
			if(sliceModule < 0) sliceModule = -sliceAngle;
			// The orientation check runs only for jewels whose orientation is not NONE. A mismatch
			// adds a penalty, plays the failure sound and returns before sliceCount or sliceState
			// change, but after the cooldown has already been spent.
			if((jewelScript != null) && (jewelScript.orientation != JewelHandler.NONE)) {
				// A magnitude from 0 to 22.5, or from 157.5 up (Acos caps it at 180), means a cut
				// along the up axis, accepted only for VERTICAL jewels.
				if((sliceModule >= 0 && sliceModule <= 22.5f) || (sliceModule >= 157.5f && sliceModule <= 202.5f)) {
					if(jewelScript.orientation != JewelHandler.VERTICAL) {
						jewelScript.AddPenalty();
						AudioManager.PlaySoundFX(AudioManager.JEWEL_SMASH_FAILURE);
						return;
					}
				}
				else if((sliceModule >= 67.5f && sliceModule <= 112.5f)) {
					if(jewelScript.orientation != JewelHandler.HORIZONTAL) {
						jewelScript.AddPenalty();
						AudioManager.PlaySoundFX(AudioManager.JEWEL_SMASH_FAILURE);
						return;
					}	
				}
				else if((sliceAngle > 22.5f && sliceAngle < 67.5f) || (sliceAngle > -157.5f && sliceAngle < -112.5f)) {
					if(jewelScript.orientation != JewelHandler.DIAGONAL_1) {
						jewelScript.AddPenalty();
						AudioManager.PlaySoundFX(AudioManager.JEWEL_SMASH_FAILURE);
						return;
					}
				}
				else if(jewelScript.orientation != JewelHandler.DIAGONAL_2) {
					jewelScript.AddPenalty();
					AudioManager.PlaySoundFX(AudioManager.JEWEL_SMASH_FAILURE);
					return;
				}
			}
			
			// Decrement the slice count
			sliceCount -= 1;
			// From here on the slice counts. SLICED_OBJECT blocks new slices until regeneration
			// returns the object to LIVE_OBJECT.
			sliceState = SLICED_OBJECT;
			
			// Store useful data
			var isIntegralPartCached = isIntegralPart;
			var autoRegenCached = autoRegen;
			
			// Set the values
			isSlicingStarted = true;
			// Cleared before Instantiate because Instantiate copies serialized fields, so each
			// half is born as a non-integral, non-regenerating part and fades out instead of
			// regenerating.
			isIntegralPart = false;
			autoRegen = false;
			
			// Reset the vertices of whole jewel do default values
			if(jewelScript != null) jewelScript.ResetMeshDataToDefault();
			
			// Create the new first jewel data
			var firstHalf = (Transform)Instantiate(objectTransform,  objectTransform.position, Quaternion.identity);
			// Both halves are full copies of this object, this script included, placed at its
			// position with identity rotation; their rotation is set after the meshes are built.
			var secondHalf = (Transform)Instantiate(objectTransform,  objectTransform.position, Quaternion.identity);
			// Sharing the parent keeps the halves in the same local space as the source, which the
			// copy of localEulerAngles.z below relies on.
			firstHalf.parent = objectTransform.parent;
			secondHalf.parent = objectTransform.parent;
			
			// Get new jewel object data
			var firstHalfRenderer = firstHalf.renderer;
			var secondHalfRenderer = secondHalf.renderer;
			// Forces each half visible and opaque white whatever the source's renderer state, and
			// makes the colliders solid so the halves collide physically rather than acting as
			// triggers.
			firstHalfRenderer.enabled = true;
			secondHalfRenderer.enabled = true;
			firstHalfRenderer.material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			secondHalfRenderer.material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			var firstHalfCollider = (BoxCollider)firstHalf.collider;
			var secondHalfCollider = (BoxCollider)secondHalf.collider;
			firstHalfCollider.enabled = true;
			secondHalfCollider.enabled = true;
			firstHalfCollider.isTrigger = false;
			secondHalfCollider.isTrigger = false;
			var firstHalfRigidbody = firstHalf.rigidbody;
			var secondHalfRigidbody = secondHalf.rigidbody;
			// Turns each half into a gravity-driven dynamic body so it falls after the cut.
			firstHalfRigidbody.WakeUp();
			firstHalfRigidbody.detectCollisions = true;
			firstHalfRigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
			firstHalfRigidbody.isKinematic = false;
			firstHalfRigidbody.useGravity = true;
			secondHalfRigidbody.WakeUp();
			secondHalfRigidbody.detectCollisions = true;
			secondHalfRigidbody.collisionDetectionMode = CollisionDetectionMode.Discrete;
			secondHalfRigidbody.isKinematic = false;
			secondHalfRigidbody.useGravity = true;
			var firstHalfMeshFilter = (MeshFilter)firstHalf.GetComponent(typeof(MeshFilter));
			var secondHalfMeshFilter = (MeshFilter)secondHalf.GetComponent(typeof(MeshFilter));
			// MeshFilter.mesh gives each clone its own mesh instance, so clearing and rebuilding
			// it leaves the original's mesh untouched.
			var firstHalfMesh = firstHalfMeshFilter.mesh;
			var secondHalfMesh = secondHalfMeshFilter.mesh;
			
			// Clear original mesh Data
			firstHalfMesh.Clear();
			// Clearing first lets the new vertex arrays differ in size from those the old
			// triangles referenced.
			secondHalfMesh.Clear();
			
			// Compute the direction verse of the cut
			CalculateSliceDirection(sliceAngle, firstHalf, secondHalf, firstHalfMesh, secondHalfMesh, firstHalfCollider, secondHalfCollider);
			
			// Inherits rotational rotation from the original jewel data  
			firstHalf.localEulerAngles = new Vector3(0, 0, objectTransform.localEulerAngles.z);
			// Only the source's z rotation carries over; x and y on both halves are zeroed.
			secondHalf.localEulerAngles = new Vector3(0, 0, objectTransform.localEulerAngles.z);
			
			// Apply slice momentum
			firstHalfRigidbody.AddRelativeForce(objectTransform.right*20, ForceMode.Force);
			// Equal and opposite pushes along the source's right axis, and opposite spins about
			// its forward axis, separate the halves; ForceMode.Force applies them over the physics
			// step.
			secondHalfRigidbody.AddRelativeForce(-objectTransform.right*20, ForceMode.Force);
			firstHalfRigidbody.AddRelativeTorque(-objectTransform.forward*10, ForceMode.Force);
			secondHalfRigidbody.AddRelativeTorque(objectTransform.forward*10, ForceMode.Force);
			
			// Restore saved data
			isIntegralPart = isIntegralPartCached;
			// Restored after cloning, so the original keeps its own isIntegralPart and autoRegen
			// while the halves keep false.
			autoRegen = autoRegenCached;
			
			// Audio feedback
			if(jewelScript != null) {
				// Scoring and sound depend on the object. A jewel scores and plays the success
				// sound, an extra element applies its effect with its own sound, and anything else
				// only plays the success sound.
				jewelScript.AddScore(true);
				AudioManager.PlaySoundFX(AudioManager.JEWEL_SMASH_DONE);
			}
			else if(extraElementScript != null) {
				extraElementScript.ApplyEffect();
				AudioManager.PlaySoundFX(AudioManager.EXTRA_ELEMENT_SMASH);	
			}
			else AudioManager.PlaySoundFX(AudioManager.JEWEL_SMASH_DONE);
			
			// Set visibility and collision off for this object
			if(autoRegen) {
				// With regeneration, the original stays active but invisible and intangible: alpha
				// 0, collider off, body asleep and collisions off. Update undoes this after
				// INTEGRAL_PART_TTL plus the fade-in. Without autoRegen, the original is
				// deactivated and only the halves remain.
				var alpha = 0.0f;
				var regenColor = objectRenderer.material.color;
				regenColor.a = alpha;
				objectRenderer.material.color = regenColor;
				objectCollider.enabled = false;
				objectRigidbody.Sleep();
				objectRigidbody.detectCollisions = false;
			} else gameObject.active = false;
			
			// Create slice effect
			var sliceEffect = (Transform)Instantiate(sliceEffectPrefab, objectTransform.position, objectTransform.rotation);
			sliceEffect.parent = objectTransform.parent;
			// Rotates the effect about z by the negative slice angle, so it lines up with the
			// swipe rather than with the object's up axis.
			sliceEffect.localEulerAngles = new Vector3(objectTransform.localEulerAngles.x, objectTransform.localEulerAngles.y, objectTransform.localEulerAngles.z-sliceAngle);
			sliceEffect.renderer.material.color = Color.white;
			
		}
	}
	
	//
	// Method to calculate on which direction has to cut the jewel
	//
	private void CalculateSliceDirection(float angle, Transform objectPart01, Transform objectPart02, Mesh mesh01, Mesh mesh02, BoxCollider boxCollider01, BoxCollider boxCollider02) {
		
		// Uses the same angle bands as the orientation check in SliceObject, so the half-meshes
		// match the direction accepted there. mesh01 and boxCollider01 belong to the first half,
		// and mesh02 and boxCollider02 to the second.
		var angleModule = angle;
		if(angleModule < 0) angleModule = -angle;
		
		if((angleModule >= 0 && angleModule <= 22.5f) || (angleModule >= 157.5f && angleModule <= 202.5f)) {
			// Vertices are assigned before triangles and UVs because Unity checks triangle indices
			// and UV counts against the current vertex array of the cleared mesh.
			mesh01.vertices = StageHandler.verticalSliceAVertices;
			// Bonus items without a jewel take their UVs from StageHandler.
			if(jewelScript == null) mesh01.uv = StageHandler.verticalSliceATexCoords;
			mesh01.triangles = StageHandler.verticalSliceATriangles;
			mesh02.vertices = StageHandler.verticalSliceBVertices;
			if(jewelScript == null) mesh02.uv = StageHandler.verticalSliceBTexCoords;
			mesh02.triangles = StageHandler.verticalSliceBTriangles;
			// Jewels take their UVs from SpriteInfo by color. Single-colour values use one frame
			// for both halves: MONO_RED frame 04, MONO_BLUE 01, MONO_GREEN 02, MONO_YELLOW 05 and
			// MONO_PURPLE 03. A color matching none of the branches leaves both cleared meshes
			// without UVs.
			if(jewelScript != null) {
				if(jewelScript.color == JewelHandler.MONO_RED) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_BLUE) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_GREEN) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_YELLOW) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_PURPLE) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.RED_BLUE) {
					// Two-colour values use the frames of their two mono colours, one per half,
					// and colorSwitch swaps which half gets which. For example, RED_BLUE gives
					// part A frame 01 and part B frame 04 when colorSwitch is 0, and the reverse
					// otherwise.
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_GREEN) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_GREEN) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_VERT_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.GREEN_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.GREEN_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_VERT_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.YELLOW_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_VERT_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_VERT_SLICE_B;
					}
				}
			}
			// Halves the box along x and moves each half's center a quarter of the old width
			// outwards; a box of width 1 centred at 0 becomes two boxes of width 0.5 centred at
			// -0.25 and 0.25.
			var size01 = boxCollider01.size;
			size01.x = size01.x * 0.5f;
			boxCollider01.size = size01;
			var size02 = boxCollider02.size;
			size02.x = size02.x * 0.5f;
			boxCollider02.size = size02;
			var center01 = boxCollider01.center;
			// Uses the already-halved size, so the shift is a quarter of the original width.
			center01.x = center01.x - (boxCollider01.size.x * 0.5f);
			boxCollider01.center = center01;
			var center02 = boxCollider02.center;
			center02.x = center02.x + (boxCollider02.size.x * 0.5f);
			boxCollider02.center = center02;
		}
		else if((angleModule >= 67.5f && angleModule <= 112.5f)) {
			// Horizontal cut: the same setup using the horizontal tables from StageHandler.
			mesh01.vertices = StageHandler.horizontalSliceAVertices;
			if(jewelScript == null) mesh01.uv = StageHandler.horizontalSliceATexCoords;
			mesh01.triangles = StageHandler.horizontalSliceATriangles;
			mesh02.vertices = StageHandler.horizontalSliceBVertices;
			if(jewelScript == null) mesh02.uv = StageHandler.horizontalSliceBTexCoords;
			mesh02.triangles = StageHandler.horizontalSliceBTriangles;
			// Same colour-to-frame table as the vertical branch, using the HORI UV sets.
			if(jewelScript != null) {
				if(jewelScript.color == JewelHandler.MONO_RED) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_BLUE) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_GREEN) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_YELLOW) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_PURPLE) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.RED_BLUE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_GREEN) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_GREEN) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_HORI_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.GREEN_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.GREEN_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_HORI_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.YELLOW_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_HORI_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_HORI_SLICE_B;
					}
				}
			}
			// Here the box is halved along y, with the first half moved up and the second down;
			// height 1 at centre 0 gives centres 0.25 and -0.25.
			var size01 = boxCollider01.size;
			size01.y = size01.y * 0.5f;
			boxCollider01.size = size01;
			var size02 = boxCollider02.size;
			size02.y = size02.y * 0.5f;
			boxCollider02.size = size02;
			var center01 = boxCollider01.center;
			center01.y = center01.y + (boxCollider01.size.y * 0.5f);
			boxCollider01.center = center01;
			var center02 = boxCollider02.center;
			center02.y = center02.y - (boxCollider02.size.y * 0.5f);
			boxCollider02.center = center02;
		}
		else if((angle > 22.5f && angle < 67.5f) || (angle > -157.5f && angle < -112.5f)) {
			// DIAGONAL_1 band, using the diagonal1 tables and DIALX UV sets; the signed angle is
			// tested because the two diagonals share magnitudes.
			mesh01.vertices = StageHandler.diagonal1SliceAVertices;
			if(jewelScript == null) mesh01.uv = StageHandler.diagonal1SliceATexCoords;
			mesh01.triangles = StageHandler.diagonal1SliceATriangles;
			mesh02.vertices = StageHandler.diagonal1SliceBVertices;
			if(jewelScript == null) mesh02.uv = StageHandler.diagonal1SliceBTexCoords;
			mesh02.triangles = StageHandler.diagonal1SliceBTriangles;
			if(jewelScript != null) {
				if(jewelScript.color == JewelHandler.MONO_RED) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_BLUE) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_GREEN) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_YELLOW) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_PURPLE) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.RED_BLUE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_GREEN) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_GREEN) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIALX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.GREEN_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.GREEN_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIALX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.YELLOW_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIALX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIALX_SLICE_B;
					}
				}
			}
			// Only the x size and center change, as in the vertical case.
			var size01 = boxCollider01.size;
			size01.x = size01.x * 0.5f;
			boxCollider01.size = size01;
			var size02 = boxCollider02.size;
			size02.x = size02.x * 0.5f;
			boxCollider02.size = size02;
			var center01 = boxCollider01.center;
			center01.x = center01.x - (boxCollider01.size.x * 0.5f);
			boxCollider01.center = center01;
			var center02 = boxCollider02.center;
			center02.x = center02.x + (boxCollider02.size.x * 0.5f);
			boxCollider02.center = center02;
		}
		else {
			// Every remaining angle, such as -45 or 135 degrees, lands in this DIAGONAL_2 branch
			// with the diagonal2 tables and DIARX UV sets.
			mesh01.vertices = StageHandler.diagonal2SliceAVertices;
			if(jewelScript == null) mesh01.uv = StageHandler.diagonal2SliceATexCoords;
			mesh01.triangles = StageHandler.diagonal2SliceATriangles;
			mesh02.vertices = StageHandler.diagonal2SliceBVertices;
			if(jewelScript == null) mesh02.uv = StageHandler.diagonal2SliceBTexCoords;
			mesh02.triangles = StageHandler.diagonal2SliceBTriangles;
			if(jewelScript != null) {
				if(jewelScript.color == JewelHandler.MONO_RED) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_BLUE) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_GREEN) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_YELLOW) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.MONO_PURPLE) {
					mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A;
					mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B;
				}
				else if(jewelScript.color == JewelHandler.RED_BLUE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_GREEN) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.RED_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_04_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_GREEN) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.BLUE_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_01_DIARX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.GREEN_YELLOW) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.GREEN_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_02_DIARX_SLICE_B;
					}
				}
				else if(jewelScript.color == JewelHandler.YELLOW_PURPLE) {
					if(jewelScript.colorSwitch == 0) {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_B;
					} else {
						mesh01.uv = SpriteInfo.SPRITE_X8_FRAME_03_DIARX_SLICE_A;
						mesh02.uv = SpriteInfo.SPRITE_X8_FRAME_05_DIARX_SLICE_B;
					}
				}
			}
			// Same x split as the vertical and DIAGONAL_1 branches.
			var size01 = boxCollider01.size;
			size01.x = size01.x * 0.5f;
			boxCollider01.size = size01;
			var size02 = boxCollider02.size;
			size02.x = size02.x * 0.5f;
			boxCollider02.size = size02;
			var center01 = boxCollider01.center;
			center01.x = center01.x - (boxCollider01.size.x * 0.5f);
			boxCollider01.center = center01;
			var center02 = boxCollider02.center;
			center02.x = center02.x + (boxCollider02.size.x * 0.5f);
			boxCollider02.center = center02;
		}
	}
	
	//
	// Function to compute angle between two vector
	//
	private float ComputeOrientedAngleFast(Vector3 v1, Vector3 v2) {
		// Acos of the dot product gives the unsigned angle in radians, and 57.29578 (180/pi) turns
		// it into degrees in [0, 180]. The dot product is a cosine only for unit-length vectors;
		// transform.up has unit length. For example, a swipe along the object's right axis gives a
		// dot of 0 and 90 degrees.
		var angle = 57.29578f * Mathf.Acos( Vector3.Dot(v1, v2) );
		// The sign comes from the z of the cross product of v2 with v1: non-negative keeps the
		// angle positive and negative flips it, giving [-180, 180]. Angles within 0.001 degrees of
		// zero return exactly 0. If Acos returns NaN because the dot falls outside [-1, 1], the
		// comparison is false and 0 is returned.
		return Mathf.Abs(angle) > 0.001f ? Vector3.Cross(v2, v1).z >= 0 ? angle : -angle : 0;
	}	
	
}
