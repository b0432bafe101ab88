/*
 * Animates a bomb effect object: each frame it grows and spins, then it shrinks while turning
 * back, and it destroys its game object once the scale reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class BombFXHandler : MonoBehaviour
{
//<!-- ---------------------------------------------------------------------------------- -->
//<!--                                    Properties                                      -->
//<!-- ---------------------------------------------------------------------------------- --> 
	// STATIC
		[System.NonSerialized]
		public static int SCALE_UP;
		[System.NonSerialized]
		public static int SCALE_DW = 1;
		[System.NonSerialized]
		public static int ZOMBIE = 2;

	// CONSTANTS
		[System.NonSerialized]
		public static float MAX_SCALE = 35f;
		[System.NonSerialized]
		public static float SCALE_SPEED = 80f;
		[System.NonSerialized]
		public static float ROTATION_SPEED = 160f;

	private Transform objectTransform;
	private Renderer objectRenderer;

	private int state;
//<!-- ---------------------------------------------------------------------------------- -->
//<!--                                 Unity  Functions                                   -->
//<!-- ---------------------------------------------------------------------------------- -->
	//---------------------------------------------------------------------------
	public BombFXHandler()
	{
		state = SCALE_UP;
	}
	//---------------------------------------------------------------------------
	public void  Awake()
	{
		objectTransform = this.transform;
		objectRenderer = this.renderer;

		// MAX_SCALE is static, so this aspect-ratio override changes it for every bomb from then
		// on; other ratios keep whatever value it already holds.
		if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_3_2){
			MAX_SCALE = 33f;
		}else if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_4_3){
			MAX_SCALE = 30f;
		}
	}
	//---------------------------------------------------------------------------
	public void  Update()
	{
		// Frozen during a pause unless the game-over state is needed, so the effect can still
		// finish then.
		if (LoopHandler.gameInPause == true && !LoopHandler.needGameOverState)
			return;

		var  dt = Time.deltaTime;
		if (dt > 0.0625f) dt = 0.0625f;

		float value;
		if (state == SCALE_UP)
		{
			// Scale grows by 80 units per second on each axis, so from 0 it passes 35 after about
			// 0.44 s while turning at 160 degrees per second.
			value = SCALE_SPEED * dt;
			objectTransform.localScale += new Vector3(value, value, value);

			objectTransform.Rotate(0, 0, ROTATION_SPEED * dt);

			if (objectTransform.localScale.x >= MAX_SCALE)
				state = SCALE_DW;
		}
		else if (state == SCALE_DW)
		{
			value = SCALE_SPEED * dt;
			objectTransform.localScale -= new Vector3(value, value, value);

			objectTransform.Rotate(0, 0, -ROTATION_SPEED * dt);

			// The check uses only x, which works because all three axes change by the same amount.
			if (objectTransform.localScale.x <= 0){
				Destroy(this.gameObject);
			}
		}
	}
//<!-- ---------------------------------------------------------------------------------- -->
}
