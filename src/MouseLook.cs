/*
 * Turns the camera toward externally supplied touch points: recebeX and recebeY store a screen
 * position, perform picks a mode, and Update then calls MoveCamera every frame with that mode
 * until another is set. The turn rate grows with the point's distance from screen centre, and
 * after each turn the rotation's quaternion x and y components are held near their starting
 * values.
 */
using System;
using UnityScript.Lang;
using UnityEngine;
[Serializable]
public class MouseLook : MonoBehaviour
{
	public float sensitivy;
	public float alturaTela;
	public float larguraTela;
	public Vector3 limitesCam;
	public int xTouch;
	public int yTouch;
	public int execute;
	public MouseLook()
	{
	}

	public virtual void Start()
	{
		sensitivy = 400;
		alturaTela = Screen.height;
		larguraTela = Screen.width;
		// These are raw quaternion components of the start rotation, not Euler angles, and serve
		// as centres for the limits in MoveCamera.
		limitesCam.x = transform.rotation.x;
		limitesCam.y = transform.rotation.y;
		limitesCam.z = transform.rotation.z;
	}

	public virtual void Update()
	{
		if (execute == 1)
		{
			MoveCamera("1");
		}
		if (execute == 2)
		{
			MoveCamera("2");
		}
	}

	public virtual void recebeX(string x)
	{
		// Floors the parsed value, so "312.7" is stored as 312.
		xTouch = (int)Mathf.Floor(UnityBuiltins.parseFloat(x));
	}

	public virtual void recebeY(string y)
	{
		yTouch = (int)Mathf.Floor(UnityBuiltins.parseFloat(y));
	}

	public virtual void perform(string boo)
	{
		if (boo == "1")
		{
			execute = 1;
		}
		if (boo == "2")
		{
			execute = 2;
		}
	}

	public virtual void MoveCamera(string boo)
	{
		if (boo == "1")
		{
			// Rotate takes degrees, applied once per frame: a touch 200 pixels right of centre
			// with sensitivy 400 adds 0.5 degrees of yaw each frame.
			transform.Rotate(1 * (yTouch - alturaTela / 2f) / sensitivy, 1 * (xTouch - larguraTela / 2f) / sensitivy, 0);
			Quaternion localRotation = transform.localRotation;
			localRotation.z = 0;
			transform.localRotation = localRotation;
			// Keeps rotation.y within [limitesCam.y - 0.2, limitesCam.y + 0.1] and, below,
			// rotation.x within ±0.1 of limitesCam.x.
			if (!(transform.rotation.y < limitesCam.y + 0.1f))
			{
				Quaternion rotation = transform.rotation;
				rotation.y = limitesCam.y + 0.1f;
				transform.rotation = rotation;
			}
			if (!(transform.rotation.y > limitesCam.y - 0.2f))
			{
				Quaternion rotation = transform.rotation;
				rotation.y = limitesCam.y - 0.2f;
				transform.rotation = rotation;
			}
			if (!(transform.rotation.x < limitesCam.x + 0.1f))
			{
				Quaternion rotation = transform.rotation;
				rotation.x = limitesCam.x + 0.1f;
				transform.rotation = rotation;
			}
			if (!(transform.rotation.x > limitesCam.x - 0.1f))
			{
				Quaternion rotation = transform.rotation;
				rotation.x = limitesCam.x - 0.1f;
				transform.rotation = rotation;
			}
		}
	}
}
