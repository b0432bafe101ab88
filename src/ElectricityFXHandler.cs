/*
 * Runs a short electric flash: the object fades in, flickers for 0.3 s by alternating two UV
 * frames and jittering the texture offset, then fades out and destroys its game object. Awake sets
 * the starting frame, zero alpha and x = 0, and Update drives the states. objectColor is a local
 * copy that is pushed to the material's _TintColor on each fade step.
 */
using UnityEngine;
using System.Linq;

[System.Serializable]
public class ElectricityFXHandler : MonoBehaviour
{
//<!-- ---------------------------------------------------------------------------------- -->
//<!--                                    Properties                                      -->
//<!-- ---------------------------------------------------------------------------------- --> 
	// STATIC
		[System.NonSerialized]
		public static int BORN;
		[System.NonSerialized]
		public static int LIVE = 1;
		[System.NonSerialized]
		public static int ZOMBIE = 2;

	// CONSTANTS
		[System.NonSerialized]
		public static float ALPHA_SPEED = 10f;
		[System.NonSerialized]
		public static float FX_TIMER_TTL = 0.3f;

	public MeshFilter objectMeshFilter;

	private Mesh objectMesh;
	private Transform objectTransform;
	private Renderer objectRenderer;

	private Color objectColor;


	private int state;
	private float fxTimer;
	private float animateTimer;
//<!-- ---------------------------------------------------------------------------------- -->
//<!--                                 Unity  Functions                                   -->
//<!-- ---------------------------------------------------------------------------------- -->
	//---------------------------------------------------------------------------
	public ElectricityFXHandler()
	{
		state = BORN;
	}
	//---------------------------------------------------------------------------
	public void  Awake()
	{
		// Needs objectMeshFilter assigned in the inspector; the UV frames are written to this
		// mesh.
		objectMesh = objectMeshFilter.mesh;
		objectTransform = this.transform;
		objectRenderer = this.renderer;
		objectColor = objectRenderer.material.GetColor("_TintColor");

		Vector3 position = objectTransform.position; position.x = 0f; objectTransform.position = position;
		objectMesh.uv = SpriteInfo.SPRITE_X2_FRAME_01;
		// Alpha is set only on the local colour; the material receives it on the first BORN frame.
		objectColor.a = 0;
	}
	//---------------------------------------------------------------------------
	public void  Update()
	{
		if (LoopHandler.gameInPause == true && !LoopHandler.needGameOverState)
			return;

		var  dt = Time.deltaTime;
		if (dt > 0.0625f) dt = 0.0625f;

		if (state == BORN)
		{
			// At 10 per second the fade-in takes about 0.1 s, and the fade-out uses the same rate.
			objectColor.a += dt*ALPHA_SPEED;
			objectRenderer.material.SetColor("_TintColor", objectColor);

			if (objectColor.a >= 1f)
				state = LIVE;
		}
		else if (state == LIVE)
		{
			fxTimer += dt;

			if (fxTimer >= FX_TIMER_TTL){
				state = ZOMBIE;

				// Fixes the offset at 1 for the fade-out instead of a random one, so this frame's
				// flicker is skipped.
				Vector2 offset = objectRenderer.material.mainTextureOffset; offset.x = 1f; objectRenderer.material.mainTextureOffset = offset;
				return;
			}

			// Every 0.05 s the UV frame flips; on the other frames the texture x offset is
			// randomized, which gives the flicker.
			animateTimer += dt;
			if ( animateTimer >= 0.05f)
			{
				animateTimer = 0;
				// SequenceEqual compares the UV values element by element, so the current frame is
				// detected from the array read back from the mesh rather than by reference.
				if (objectMesh.uv.SequenceEqual(SpriteInfo.SPRITE_X2_FRAME_01))
					objectMesh.uv = SpriteInfo.SPRITE_X2_FRAME_02;
				else
					objectMesh.uv = SpriteInfo.SPRITE_X2_FRAME_01;
			}
			else
			{
				Vector2 offset = objectRenderer.material.mainTextureOffset; offset.x = Random.Range(0f, 1f); objectRenderer.material.mainTextureOffset = offset;
			}
		}
		else if (state == ZOMBIE)
		{
			objectColor.a -= dt*ALPHA_SPEED;
			objectRenderer.material.SetColor("_TintColor", objectColor);

			if (objectColor.a <= 0){
				Destroy(this.gameObject);
			}
		}
	}
//<!-- ---------------------------------------------------------------------------------- -->
}
