/*
 * Switches scene elements on string commands: "liga" and "desliga" show or hide the particle and
 * bubble objects, "1" and "2" set the facing of `all`, and "1" to "4" choose the background
 * texture. Any other string changes nothing, and the commands need no particular order.
 */
using System;
using UnityEngine;
[Serializable]
public class Controle : MonoBehaviour
{
	public GameObject back;
	public Texture texture1;
	public Texture texture2;
	public Texture texture3;
	public Texture texture4;
	public GameObject all;
	public GameObject particula;
	public GameObject bolha;
	public Controle()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void ligaParticula(string par)
	{
		if (par == "liga")
		{
			particula.active = true;
		}
		if (par == "desliga")
		{
			particula.active = false;
		}
	}

	public virtual void ligaBolha(string bo)
	{
		if (bo == "liga")
		{
			bolha.active = true;
		}
		if (bo == "desliga")
		{
			bolha.active = false;
		}
	}

	public virtual void trocaLado(string lado)
	{
		if (lado == "1")
		{
			// Only the x scale is replaced, so "1" and "2" mirror `all` left to right while its y
			// and z scale stay as set.
			Vector3 localScale = all.transform.localScale;
			localScale.x = 1f;
			all.transform.localScale = localScale;
		}
		if (lado == "2")
		{
			Vector3 localScale = all.transform.localScale;
			localScale.x = -1f;
			all.transform.localScale = localScale;
		}
	}

	public virtual void trocaFundo(string fundo)
	{
		if (fundo == "1")
		{
			// Renderer.material hands back this renderer's own material instance, so the swap
			// affects only `back`.
			back.transform.GetComponent<Renderer>().material.mainTexture = texture1;
		}
		if (fundo == "2")
		{
			back.transform.GetComponent<Renderer>().material.mainTexture = texture2;
		}
		if (fundo == "3")
		{
			back.transform.GetComponent<Renderer>().material.mainTexture = texture3;
		}
		if (fundo == "4")
		{
			back.transform.GetComponent<Renderer>().material.mainTexture = texture4;
		}
	}
}
