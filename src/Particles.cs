/*
 * Spawns 16 copies of the particles prefab, one per frame, in a row from (-8, 0, -7.5) with x
 * stepping by 1 up to 7 and, after the first, a random y from -2 to 5.
 */
using System;
using UnityEngine;
[Serializable]
public class Particles : MonoBehaviour
{
	public GameObject particles;
	public int limite;
	public Vector3 born;
	public Particles()
	{
	}

	public virtual void Start()
	{
		born = new Vector3(-8f, 0, -7.5f);
		limite = 0;
	}

	public virtual void Update()
	{
		if (limite <= 15)
		{
			Instantiate(particles, born, transform.rotation);
			born.x = born.x + 1;
			born.y = UnityEngine.Random.Range(-2f, 5f);
			limite++;
		}
	}
}
