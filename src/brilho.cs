/*
 * Drives a drifting glint: it moves forward along its local x while turning about y, grows or
 * shrinks on x and z, and pulses its alpha between 0.1 and 1. Start randomizes speed, turn rate,
 * size and starting alpha; every 3 seconds Update draws a new speed and turn rate and flips
 * between growing and shrinking. The local position wraps at the edges.
 */
using System;
using UnityEngine;
[Serializable]
public class brilho : MonoBehaviour
{
	public float velox;
	public float rany;
	public float tempo;
	public bool cresce;
	public float tamanho;
	public bool acende;
	public brilho()
	{
	}

	public virtual void Start()
	{
		// velox is units per second along local x, rany degrees per second about y.
		velox = UnityEngine.Random.Range(0.5f, 1f);
		rany = UnityEngine.Random.Range(-50f, 50f);
		cresce = true;
		acende = true;
		tamanho = UnityEngine.Random.Range(0.01f, 0.02f);
		Vector3 localScale = transform.localScale;
		localScale.x = tamanho;
		transform.localScale = localScale;
		localScale = transform.localScale;
		localScale.z = tamanho;
		transform.localScale = localScale;
		float alpha = UnityEngine.Random.Range(0.1f, 0.8f);
		Color color = transform.GetComponent<Renderer>().material.color;
		color.a = alpha;
		transform.GetComponent<Renderer>().material.color = color;
	}

	public virtual void Update()
	{
		tempo += Time.deltaTime * 1f;
		if (cresce)
		{
			Vector3 localScale = transform.localScale;
			// Growth is 0.005 per second, so a 3-second phase changes size by about 0.015;
			// alternating phases of equal length keep it near its starting 0.01–0.02.
			localScale.x += Time.deltaTime * 0.005f;
			transform.localScale = localScale;
			localScale = transform.localScale;
			localScale.z += Time.deltaTime * 0.005f;
			transform.localScale = localScale;
		}
		else
		{
			Vector3 localScale = transform.localScale;
			localScale.x -= Time.deltaTime * 0.005f;
			transform.localScale = localScale;
			localScale = transform.localScale;
			localScale.z -= Time.deltaTime * 0.005f;
			transform.localScale = localScale;
		}
		if (acende)
		{
			Color color = transform.GetComponent<Renderer>().material.color;
			color.a += 0.5f * Time.deltaTime;
			transform.GetComponent<Renderer>().material.color = color;
		}
		else
		{
			Color color = transform.GetComponent<Renderer>().material.color;
			color.a -= 0.5f * Time.deltaTime;
			transform.GetComponent<Renderer>().material.color = color;
		}
		// Alpha turns around at the ends: starting at 0.8 it rises for 0.4 s to 1, then fades for
		// 1.8 s down to 0.1.
		if (!(transform.GetComponent<Renderer>().material.color.a < 1f))
		{
			acende = false;
		}
		if (!(transform.GetComponent<Renderer>().material.color.a > 0.1f))
		{
			acende = true;
		}
		// Translate moves in the object's own space, so the steady turn bends the path into an
		// arc.
		transform.Translate(velox * Time.deltaTime, 0, 0);
		transform.Rotate(0, rany * Time.deltaTime, 0);
		if (!(tempo <= 3f))
		{
			velox = UnityEngine.Random.Range(0.5f, 1f);
			rany = UnityEngine.Random.Range(-50f, 50f);
			tempo = 0;
			if (cresce)
			{
				cresce = false;
			}
			else
			{
				cresce = true;
			}
		}
		// Wraps the local position inside x ∈ [-8, 8] and y ∈ [-8.5, 8.5].
		if (!(transform.localPosition.x <= 8f))
		{
			// Jumps to the opposite edge rather than clamping, so x = 8.02 becomes -8.
			Vector3 localPosition = transform.localPosition;
			localPosition.x = -8f;
			transform.localPosition = localPosition;
		}
		if (!(transform.localPosition.x >= -8f))
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.x = 8f;
			transform.localPosition = localPosition;
		}
		if (!(transform.localPosition.y <= 8.5f))
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.y = -8.5f;
			transform.localPosition = localPosition;
		}
		if (!(transform.localPosition.y >= -8.5f))
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.y = 8.5f;
			transform.localPosition = localPosition;
		}
	}
}
