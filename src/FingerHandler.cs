/*
 * Turns a touch or left-mouse drag into a slicer object that follows the pointer on the stage
 * plane and cuts the objects it crosses. All slice state lives in static fields, and each Update
 * runs in a fixed order. It first finishes a slice ended on the previous frame. It then returns
 * early, ending any active slice, when play is not live. Next it ray-tests the segment swept since
 * the last sampling tick, and last it reads this frame's input. A slice moves from IDLE to
 * START_SLICE, SLICING, END_SLICE and back to IDLE, and objects that are hit receive SliceObject
 * with the normalized swipe direction.
 */
using System;
using UnityEngine;

[Serializable]
public class FingerHandler : MonoBehaviour
{
	[NonSerialized]
	public static int IDLE;
	
	[NonSerialized]
	public static int START_SLICE = 1;
	
	[NonSerialized]
	public static int SLICING = 2;
	
	[NonSerialized]
	public static int END_SLICE = 3;
	
	[NonSerialized]
	public static Vector3 DEFAULT_SLICER_POS = new Vector3(0, 10f, 0);
	
	/// <summary>
	/// Sampling period in seconds for the swept segment: a ray is cast and the segment start moves
	/// on only when lastFramePosTimer reaches this value.
	/// </summary>
	[NonSerialized]
	public static float LAST_FRAME_POS_TTL = 0.016f;
	
	[NonSerialized]
	public static float MIN_SLICE_LENGHT = 0.004f;
	
	[NonSerialized]
	public static int slicerState = IDLE;
	
	[NonSerialized]
	public static Vector3 startSlicePosOnScreen = DEFAULT_SLICER_POS;
	
	[NonSerialized]
	public static Vector3 lastFramePosOnScreen = DEFAULT_SLICER_POS;
	
	[NonSerialized]
	public static bool isSlicerEnabled;
	
	[NonSerialized]
	public static float lastFramePosTimer;
	
	/// <summary>
	/// Finger being tracked on touch platforms, or -1 when no finger is locked.
	/// </summary>
	[NonSerialized]
	public static int currentFingerID = -1;
	
	public SwordEffect swordEffectScript;
	
	private Camera mainCamera;
	
	private Transform cameraTransform;
	
	private Transform slicerTransform;
	
	private SphereCollider slicerCollider;
	
	public virtual void Awake()
	{
		mainCamera = Camera.main;
		cameraTransform = mainCamera.transform;
		slicerTransform = transform;
		slicerCollider = (SphereCollider)collider;
	}
	
	public virtual void Start() {
		slicerCollider.enabled = false;
		slicerTransform.position = DEFAULT_SLICER_POS;
	}
	
	public virtual void Update()
	{
		Vector3 vec = new Vector3();
		
		// A slice marked ended on an earlier frame is finished here: the tracked finger is
		// released and the slicer is parked at DEFAULT_SLICER_POS.
		if (slicerState == END_SLICE)
		{
			slicerState = IDLE;
			currentFingerID = -1;
			
			slicerTransform.position = DEFAULT_SLICER_POS;
			
			System.GC.Collect();
		}
		else if (slicerState == IDLE)
		{
			// In IDLE the flag is cleared on one frame and the collider is disabled on a later
			// one, so a full shutdown takes two idle frames.
			if (isSlicerEnabled) isSlicerEnabled = false;
			
			else if (slicerCollider.enabled)
			{
				slicerCollider.enabled = false;
			}
		}
		
		// Outside the menu, credits or live unpaused play, or with no touches on a touch platform, any
		// active slice is ended.
		if (LoopHandler.loopMainState != LoopHandler.MAIN_STATE && LoopHandler.loopMainState != LoopHandler.CREDITS_STATE && LoopHandler.loopMainState != LoopHandler.INGAME_STATE || (LoopHandler.loopMainState == LoopHandler.INGAME_STATE && (StageHandler.playerState != StageHandler.LIVE || LoopHandler.gameInPause == true)) || (Input.touches.Length == 0 && LoopHandler.devicePlatform != LoopHandler.PLATFORM_DESKTOP))
		{
			// Only an active slice is moved to END_SLICE, so the reset above runs on the next
			// frame.
			if (slicerState != END_SLICE && slicerState != IDLE)
			{
				slicerState = END_SLICE;
			}
			
			return;
		}
		
		lastFramePosTimer += Time.deltaTime;
		
		if (slicerState == START_SLICE || slicerState == SLICING || slicerState == END_SLICE)
		{
			if (lastFramePosTimer >= LAST_FRAME_POS_TTL)
			{
				Vector3 direction = slicerTransform.position - lastFramePosOnScreen;
				
				float length = direction.magnitude;
				
				// Each layer index becomes one bit, so the rays only see the jewel and element
				// layers.
				int mask = (1 << StageHandler.SLICE_JEWELS) | (1 << StageHandler.SLICE_ELEMENTS);
				
				direction.Normalize();
				
				// Movements shorter than MIN_SLICE_LENGHT cast nothing, and at six times that
				// distance (0.024 units) a swoosh also plays.
				if (length >= MIN_SLICE_LENGHT)
				{
					SliceHandler slicedObject = null;
					
					RaycastHit[] hits = Physics.RaycastAll(lastFramePosOnScreen, direction, length, mask);
					
					for (int i = 0; i < hits.Length; i++)
					{
						slicedObject = (SliceHandler)hits[i].collider.GetComponent(typeof(SliceHandler));
						
						if (slicedObject != null) slicedObject.SliceObject(direction);
					}
					
					// The first cut is tested for slicing.
					if (startSlicePosOnScreen.z == StageHandler.STAGE_Z_POS)
					{
						RaycastHit hit;
						
						// A ray that starts inside a collider does not report it, so the
						// touch-down point is tested with a line cast from one unit in front of
						// it. After a hit z becomes -1, which stops this check for the rest of the
						// slice unless the stage plane is also at -1.
						Vector3 vec2 = startSlicePosOnScreen;
						
						vec2.z -= 1f;
						
						if (Physics.Linecast(vec2, startSlicePosOnScreen, out hit, mask))
						{
							slicedObject = (SliceHandler)hit.collider.GetComponent(typeof(SliceHandler));
						
							if (slicedObject != null) slicedObject.SliceObject(direction);
							
							startSlicePosOnScreen.z = -1f;
						}
					}
				}
				
				if (length >= MIN_SLICE_LENGHT * 6)	AudioManager.PlaySoundFX(AudioManager.FINGER_SWOSH);
			}
		}
		
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID)
		{
			Touch[] touches = Input.touches;
			
			for (int i = 0; i < touches.Length; i++)
			{
				
				// The first finger seen in the Began or Moved phase is locked, and other fingers
				// are ignored until it is released.
				if (currentFingerID == -1)
				{
					if (touches[i].phase == TouchPhase.Began || touches[i].phase == TouchPhase.Moved) currentFingerID = touches[i].fingerId;
				}
				
				// A finger whose ID matches LoopHandler.currentFingerID is not handled here, and
				// if it was locked it is unlocked below.
				if (currentFingerID != -1 && currentFingerID != LoopHandler.currentFingerID && currentFingerID == touches[i].fingerId)
				{
					vec = mainCamera.ScreenToWorldPoint(new Vector3(touches[i].position.x, touches[i].position.y, mainCamera.nearClipPlane));
					
					// The near-plane point is pushed out along its offset from the camera by
					// -CAM_Z_POS and placed on the stage plane. With CAM_Z_POS at -10, a point
					// 0.03 right of the camera ends up 0.3 right of it.
					vec.x = (vec.x - cameraTransform.position.x) * -StageHandler.CAM_Z_POS + cameraTransform.position.x;
					vec.y = (vec.y - cameraTransform.position.y) * -StageHandler.CAM_Z_POS + cameraTransform.position.y;
					vec.z = StageHandler.STAGE_Z_POS;
					
					if (touches[i].phase == TouchPhase.Began && isSlicerEnabled == false)
					{
						slicerState = START_SLICE;
						startSlicePosOnScreen = vec;
						lastFramePosOnScreen = vec;
						slicerTransform.position = vec;
						slicerCollider.enabled = true;
						isSlicerEnabled = true;
						
						
						swordEffectScript.StartCoroutine(swordEffectScript.StartSliceEffect());
					}
					else if (touches[i].phase == TouchPhase.Moved)
					{
						// A finger that is already moving when it is locked starts a slice without
						// a Began phase.
						if (isSlicerEnabled == false)
						{
							slicerState = START_SLICE;
							startSlicePosOnScreen = vec;
							lastFramePosOnScreen = vec;
							slicerTransform.position = vec;
							slicerCollider.enabled = true;
							isSlicerEnabled = true;
							
							swordEffectScript.StartCoroutine(swordEffectScript.StartSliceEffect());
						}
						else
						{
							slicerState = SLICING;
							
							// The segment start only advances on sampling ticks, so the next ray
							// covers all movement since the last one.
							if (lastFramePosTimer >= LAST_FRAME_POS_TTL) lastFramePosOnScreen = slicerTransform.position;
							
							slicerTransform.position = vec;
						}
					}
					else if (touches[i].phase == TouchPhase.Ended && isSlicerEnabled == true)
					{
						slicerState = END_SLICE;
						
						if (lastFramePosTimer >= LAST_FRAME_POS_TTL) lastFramePosOnScreen = slicerTransform.position;
						
						slicerTransform.position = vec;
					}
				}
				else if (currentFingerID == LoopHandler.currentFingerID)
				{
					currentFingerID = -1;
				}
			}
		}
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_DESKTOP)
		{
			vec = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, mainCamera.nearClipPlane));
			
			vec.x = (vec.x - cameraTransform.position.x) * -StageHandler.CAM_Z_POS + cameraTransform.position.x;
			vec.y = (vec.y - cameraTransform.position.y) * -StageHandler.CAM_Z_POS + cameraTransform.position.y;
			vec.z = StageHandler.STAGE_Z_POS;
			
			// On the press frame both this branch and the held-button branch run, so the slice
			// starts and is already SLICING by the end of that frame.
			if (Input.GetMouseButtonDown(0) && isSlicerEnabled == false)
			{
				slicerState = START_SLICE;
				startSlicePosOnScreen = vec;
				lastFramePosOnScreen = vec;
				slicerTransform.position = vec;
				slicerCollider.enabled = true;
				isSlicerEnabled = true;
				
				swordEffectScript.StartCoroutine(swordEffectScript.StartSliceEffect());
			}
			
			if (Input.GetMouseButton(0))
			{	
				if (isSlicerEnabled == false)
				{
					slicerState = START_SLICE;
					startSlicePosOnScreen = vec;
					lastFramePosOnScreen = vec;
					slicerTransform.position = vec;
					slicerCollider.enabled = true;
					isSlicerEnabled = true;
					
					swordEffectScript.StartCoroutine(swordEffectScript.StartSliceEffect());
				}
				else
				{
					slicerState = SLICING;
					
					if (lastFramePosTimer >= LAST_FRAME_POS_TTL) lastFramePosOnScreen = slicerTransform.position;
					
					slicerTransform.position = vec;
				}
			}
			
			if (Input.GetMouseButtonUp(0) && isSlicerEnabled == true)
			{
				slicerState = END_SLICE;
				
				if (lastFramePosTimer >= LAST_FRAME_POS_TTL) lastFramePosOnScreen = slicerTransform.position;
				
				slicerTransform.position = vec;
			}
		}
		
		// Subtracting instead of zeroing keeps the leftover time: 0.02 s accumulated leaves 0.004
		// s toward the next tick.
		if (lastFramePosTimer >= LAST_FRAME_POS_TTL) lastFramePosTimer -= LAST_FRAME_POS_TTL;
	}
}
