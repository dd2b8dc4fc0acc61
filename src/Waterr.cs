/*
 * Animates the mesh as waves: the first Update caches the mesh's vertices, and each frame every
 * vertex takes its cached position with y raised by a sine of time and its own coordinates.
 * Normals are then recomputed and the MeshCollider replaced as a trigger.
 */
using System;
using UnityEngine;
[Serializable]
public class Waterr : MonoBehaviour
{
	public float speed;
	public float Height;
	private Vector3[] baseHeight;
	public bool useOriginal;
	public Waterr()
	{
		speed = 1f;
		Height = 10f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		// Working from the cached copy keeps offsets from piling up across frames; each frame
		// starts from the original shape.
		if (baseHeight == null)
		{
			baseHeight = mesh.vertices;
		}
		Vector3[] array = new Vector3[baseHeight.Length];
		print(array.Length);
		for (int i = 0; i < array.Length; i++)
		{
			Vector3 vector = baseHeight[i];
			if (useOriginal)
			{
				vector.y += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * Height;
			}
			else
			{
				// Two sines each scaled by Height * 0.5 keep the total offset within ±Height, ±10
				// with the default.
				vector.y += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y) * (Height * 0.5f) + Mathf.Sin(Time.time * speed + baseHeight[i].z + baseHeight[i].y) * (Height * 0.5f);
			}
			array[i] = vector;
		}
		mesh.vertices = array;
		mesh.RecalculateNormals();
		// The old collider goes at once, so a new one is added every frame with this frame's shape.
		DestroyImmediate(GetComponent<MeshCollider>());
		MeshCollider meshCollider = GetComponent<MeshCollider>();
		if (meshCollider == null)
		{
			meshCollider = gameObject.AddComponent<MeshCollider>();
			meshCollider.isTrigger = true;
		}
	}
}
