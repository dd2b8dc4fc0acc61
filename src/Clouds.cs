/*
 * Each frame, sends the object back to x = -25 once its x passes 20.1, keeping y and z.
 */
using System;
using UnityEngine;
[Serializable]
public class Clouds : MonoBehaviour
{
	public Clouds()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!(transform.position.x <= 20.1f))
		{
			Vector3 position = transform.position;
			position.x = -25f;
			transform.position = position;
		}
	}
}
