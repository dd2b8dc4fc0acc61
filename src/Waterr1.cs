/*
 * Runs the same sine wave over the mesh as Waterr, then bends it by a tilt taken from testeee and
 * adjusts the wave speed. testeee is smoothed into xAce, clamped and scaled into rotacao, whose
 * negation is balanceamento; vertices are then offset by bands of x using both. Speed and
 * acceleration are written to texto each frame, and the MeshCollider is rebuilt as a trigger.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class Waterr1 : MonoBehaviour
{
	public float speed;
	public float Height;
	private Vector3[] baseHeight;
	public bool useOriginal;
	public float temp;
	public float zika;
	public int qualxy;
	public GameObject water;
	public float balanceamento;
	public float inicio;
	public float rotacao;
	public Vector3 rotacao2;
	public GUIText texto;
	public float xAce;
	public float smoo;
	public float novoInicio;
	public float aceleracao;
	public float testeee;
	public bool diminu;
	public float contSpeed;
	public Waterr1()
	{
		speed = 2f;
		Height = 0.5f;
	}

	public virtual void Start()
	{
		diminu = false;
		smoo = 1f;
		inicio = 0;
		temp = 0;
		xAce = 0;
	}

	public virtual void Update()
	{
		rotacao2 = Input.acceleration;
		rotacao2.Normalize();
		// With smoo 1 the lerp closes about deltaTime of the gap per frame; the clamp keeps xAce
		// within ±0.08, so rotacao stays within ±0.8.
		xAce = Mathf.Lerp(xAce, testeee, smoo * Time.deltaTime);
		xAce = Mathf.Clamp(xAce, -0.08f, 0.08f);
		rotacao = xAce * 10f;
		if (!diminu)
		{
			if (aceleracao < 0)
			{
				// aceleracao here is last frame's testeee, since it is only updated below; at
				// -0.01 speed becomes 2 + 1.5 = 3.5.
				speed = 2f - aceleracao * 150;
			}
		}
		else
		{
			speed -= Time.deltaTime * 1f;
		}
		aceleracao = testeee;
		// Once testeee exceeds novoInicio, diminu is set and nothing in this class clears it; from
		// then on speed drops by 1 per second while novoInicio rises by 0.01 per second.
		if (!(testeee <= novoInicio))
		{
			diminu = true;
			novoInicio += Time.deltaTime * 0.01f;
		}
		texto.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("aceleração : ", aceleracao), " speed : "), speed);
		balanceamento = -rotacao;
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		if (baseHeight == null)
		{
			baseHeight = mesh.vertices;
		}
		Vector3[] array = new Vector3[baseHeight.Length];
		for (int i = 0; i < array.Length; i++)
		{
			Vector3 vector = baseHeight[i];
			if (useOriginal)
			{
				vector.y += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * Height;
			}
			else
			{
				vector.y += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y) * (Height * 0.5f) + Mathf.Sin(Time.time * speed + baseHeight[i].z + baseHeight[i].y) * (Height * 0.5f);
			}
			if (Input.GetKeyDown(KeyCode.Space))
			{
				print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("X: ", array[qualxy].x), " Z : "), array[qualxy].z));
				array[qualxy].y = 2f;
			}
			array[i] = vector;
			// Only vertices with x of at least -5 are bent; each later band rebuilds array[i] from
			// the wave-only vector, so a later match replaces an earlier one.
			if (!(array[i].x < -5))
			{
				// With balanceamento = -rotacao this adds rotacao * (x² + 3) - inicio: x = 2,
				// rotacao 0.5, inicio 0 raises y by 3.5.
				if (!(array[i].x <= 1))
				{
					if (!(rotacao >= 0))
					{
						array[i] = new Vector3(vector.x, vector.y + vector.x * vector.x * rotacao - inicio - balanceamento * 3, vector.z);
					}
					else
					{
						array[i] = new Vector3(vector.x, vector.y + vector.x * vector.x * rotacao - inicio - balanceamento * 3, vector.z);
					}
				}
				// Equivalent to lowering y by rotacao * (x² + 1) + inicio, the mirror of the band
				// above.
				if (!(array[i].x >= -1))
				{
					if (!(rotacao >= 0))
					{
						array[i] = new Vector3(vector.x, vector.y - vector.x * vector.x * rotacao - inicio + balanceamento * 1f, vector.z);
					}
					else
					{
						array[i] = new Vector3(vector.x, vector.y - vector.x * vector.x * rotacao - inicio + balanceamento * 1f, vector.z);
					}
				}
				if (array[i].x == 0)
				{
					if (!(rotacao >= 0))
					{
						array[i] = new Vector3(vector.x, vector.y - inicio * 2.1f - balanceamento, vector.z);
					}
					else
					{
						array[i] = new Vector3(vector.x, vector.y - inicio * 2.1f - balanceamento, vector.z);
					}
				}
				// Covers x from 0.8 to 1.2, replacing the x > 1 result up to 1.2; vertices
				// strictly between -0.8 and 0.8, other than exactly 0, keep only the wave.
				if (!(array[i].x < 0.8f) && !(array[i].x > 1.2f))
				{
					if (!(rotacao >= 0))
					{
						array[i] = new Vector3(vector.x, vector.y - inicio - balanceamento * 4, vector.z);
					}
					else
					{
						array[i] = new Vector3(vector.x, vector.y - inicio - balanceamento * 4, vector.z);
					}
				}
				if (!(array[i].x > -0.8f) && !(array[i].x < -1.2f))
				{
					if (!(rotacao >= 0))
					{
						array[i] = new Vector3(vector.x, vector.y - inicio * 3f + balanceamento * 2, vector.z);
					}
					else
					{
						array[i] = new Vector3(vector.x, vector.y - inicio * 3f + balanceamento * 2, vector.z);
					}
				}
			}
		}
		mesh.vertices = array;
		mesh.RecalculateNormals();
		DestroyImmediate(GetComponent<MeshCollider>());
		MeshCollider meshCollider = GetComponent<MeshCollider>();
		if (meshCollider == null)
		{
			meshCollider = gameObject.AddComponent<MeshCollider>();
			meshCollider.isTrigger = true;
		}
	}
}
