/*
 * Wobbles a mesh by moving each vertex along one axis by the sine of time plus the sum of its
 * original coordinates, scaled by scale, and writes the result back to the mesh every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class SinusCurveModifier : MonoBehaviour
{
	[NonSerialized]
	public static int AXIS_X;
	
	[NonSerialized]
	public static int AXIS_Y = 1;
	
	[NonSerialized]
	public static int AXIS_Z = 2;

	public float scale;
	
	public float speed;
	
	public int axis;
	
	private float timer;
	private int index;

	private Vector3[] baseHeight;
	
	private Vector3[] currentVertices;
	
	public MeshFilter meshFilter;
	private Mesh mesh;

	public SinusCurveModifier() 
	{	
		scale = 10f;
		speed = 1f;
		axis = AXIS_Z;
	}
	
	public virtual void Start () 
	{
		mesh = meshFilter.mesh;
		
		// The original vertices are captured once and each frame's offsets are applied to them, so
		// the wave never builds up.
		if (baseHeight == null) baseHeight = mesh.vertices;
		
		currentVertices = new Vector3[baseHeight.Length];
	}
	
	public virtual void Update () 
	{
		timer += Time.deltaTime;
		
		for (int i = index; i < currentVertices.Length; i++)
		{
			Vector3 vertex = baseHeight[i];
			
			// For example, base vertex (1, 2, 0) at time 0.5 with speed 1 and scale 10 moves by
			// sin(3.5) × 10, about -3.5.
			if (timer < 0.03f)
			{
				if (axis == AXIS_X) vertex.x += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale;
				else if (axis == AXIS_Y) vertex.y += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale;
				else if (axis == AXIS_Z) vertex.z += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale;
			}
			else
			{
				// Once the timer reaches 0.03, the first vertex the loop visits gets twice the
				// amplitude, index is set to it and the timer restarts, so the remaining vertices
				// that frame use the normal amplitude.
				index = i;
				timer = 0;
				if (axis == AXIS_X) vertex.x += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * (scale * 2);
				else if (axis == AXIS_Y) vertex.y += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * (scale * 2);
				else if (axis == AXIS_Z) vertex.z += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * (scale * 2);
			}
			
			currentVertices[i] = vertex;
		}
		
		if (index >= currentVertices.Length) index = 0;
		
		mesh.vertices = currentVertices;
	}
}
