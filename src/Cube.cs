/*
 * Moves the object around a rectangle in its local y–z plane, with direcao as the leg: 0 runs down
 * z to -2, 1 up y to 2, 2 up z to 2, 3 down y to 0, then back to 0. It also logs its local
 * position every frame.
 */
using System;
using UnityEngine;
[Serializable]
public class Cube : MonoBehaviour
{
	public float speed;
	public int direcao;
	public float time;
	public Cube()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		time += Time.deltaTime * 1f;
		print(transform.localPosition);
		// The step that crosses -2 keeps direcao at 0; the next frame takes the else branch and
		// turns to leg 1, so each corner overshoots by up to one frame's step.
		if (!(transform.localPosition.z < -2f) && direcao == 0)
		{
			transform.Translate(0, 0, -speed * Time.deltaTime);
		}
		else if (!(transform.localPosition.z > -2f))
		{
			direcao = 1;
		}
		if (!(transform.localPosition.y > 2f) && direcao == 1)
		{
			transform.Translate(0, speed * Time.deltaTime, 0);
		}
		else if (!(transform.localPosition.y <= 2f))
		{
			direcao = 2;
		}
		if (!(transform.localPosition.z > 2f) && direcao == 2)
		{
			transform.Translate(0, 0, speed * Time.deltaTime);
		}
		else if (!(transform.localPosition.z <= 2f))
		{
			direcao = 3;
		}
		if (!(transform.localPosition.y < 0) && direcao == 3)
		{
			transform.Translate(0, -speed * Time.deltaTime, 0);
		}
		else if (!(transform.localPosition.y >= 0))
		{
			direcao = 0;
		}
	}
}
