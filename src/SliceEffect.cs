/*
 * Animates a slice mark's appearance as a short, decaying bounce that stretches its height above
 * its starting scale, and its width by one eighth as much. It then fades the material's alpha,
 * after which the object destroys itself. Updates stop while the game is paused unless a game-over
 * is pending.
 */
using System;
using UnityEngine;

[Serializable]
public class SliceEffect : MonoBehaviour
{
	[NonSerialized]
	public static int FADE_IN;
	
	[NonSerialized]
	public static int FADE_OUT = 1;
	
	[NonSerialized]
	public static float MAX_SCALE = 16f;
	
	[NonSerialized]
	public static int BOUNCE = 1;
	
	[NonSerialized]
	public static float P1_BOUNCE = 3.1415927f * BOUNCE;
	
	[NonSerialized]
	public static float P2_BOUNCE = 4.712389f;
	
	private int state;
	
	private float t;
	
	private Vector3 tmpVec;
	
	private Vector3 defaultScale;
	
	private Transform objectTransform;
	
	private Renderer objectRenderer;
	
	public SliceEffect()
	{
		state = FADE_IN;
		tmpVec = new Vector3(0, 0, 0);
		defaultScale = new Vector3(0, 0, 0);
	}
	
	public virtual void Awake()
	{
		objectTransform = transform;
		objectRenderer = renderer;
	}
	
	public virtual void Start()	{	defaultScale = objectTransform.localScale;	}
	
	public virtual void Update()
	{
		if (LoopHandler.gameInPause && LoopHandler.needGameOverState == false) return;
		
		float delta = Time.deltaTime;
		
		if (delta > 0.0625f) delta = 0.0625f;
		
		if (state == FADE_IN)
		{
			Bounce(delta);
		}
		else if (state == FADE_OUT)
		{
			Color color = objectRenderer.material.color;
			// Alpha drops by 6 per second, so starting from 1 it is gone in about 1/6 s.
			color.a -= delta * 6;
			objectRenderer.material.color = color;
			
			if (objectRenderer.material.color.a > 0) return;
			
			Destroy(gameObject);
		}
	}
	
	private void Bounce(float dt)
	{
		// t runs from 0 to 1 in 0.25 s while the amplitude 16 × (1 − t) decays. At t = 0.5 the
		// cosine is about 1, which adds 8 to the height and 1 to the width.
		t += dt * 4;
		
		if (t < 1)
		{
			float height = Mathf.Cos(P1_BOUNCE * t + P2_BOUNCE) * (MAX_SCALE * (1 - t));
			
			// Negative swings are folded up, so the mark only grows beyond its default scale.
			if (height < 0) height = -height;
			
			float width = height * 0.125f;
			
			height += defaultScale.y;
			
			width += defaultScale.x;
			
			tmpVec.x = width;
			tmpVec.y = height;
			tmpVec.z = defaultScale.z;
			
			objectTransform.localScale = tmpVec;
		}
		else
		{
			// When the bounce ends, the default scale is restored exactly before the fade starts.
			t = 0;
			tmpVec.x = defaultScale.x;
			tmpVec.y = defaultScale.y;
			tmpVec.z = defaultScale.z;
			objectTransform.localScale = tmpVec;
			
			state = FADE_OUT;
		}
	}
}
