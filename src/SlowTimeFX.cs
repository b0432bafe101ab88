using UnityEngine;

/// <summary>
/// Time-slow ring shown where the fingers touch: it grows when slow time is switched on, shrinks when it
/// is switched off, and destroys itself when done, which lets the next toggle through.
/// </summary>
[System.Serializable]
public class SlowTimeFX : MonoBehaviour
{
	// STATIC
		[System.NonSerialized]
		public static int SCALE_UP;
		[System.NonSerialized]
		public static int SCALE_DW = 1;

	// CONSTANTS
		[System.NonSerialized]
		public static float MAX_SCALE = 20f;
		[System.NonSerialized]
		public static float SCALE_SPEED = 40f;

	private Transform objectTransform;

	private int state;
	//---------------------------------------------------------------------------
	public void  Awake()
	{
		objectTransform = this.transform;
	}
	//---------------------------------------------------------------------------
	public void  Init(int newState)
	{
		state = newState;

		// Shrinking starts from the full size, growing from nothing.
		float value = (state == SCALE_DW) ? MAX_SCALE : 0f;
		objectTransform.localScale = new Vector3(value, value, value);
	}
	//---------------------------------------------------------------------------
	public void  Update()
	{
		if (LoopHandler.gameInPause == true && !LoopHandler.needGameOverState)
			return;

		var  dt = Time.deltaTime;
		if (dt > 0.0625f) dt = 0.0625f;

		float value = SCALE_SPEED * dt;
		if (state == SCALE_UP)
		{
			objectTransform.localScale += new Vector3(value, value, value);

			if (objectTransform.localScale.x >= MAX_SCALE)
				Destroy(this.gameObject);
		}
		else if (state == SCALE_DW)
		{
			objectTransform.localScale -= new Vector3(value, value, value);

			if (objectTransform.localScale.x <= 0)
				Destroy(this.gameObject);
		}
	}
}
