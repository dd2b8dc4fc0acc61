// Stand-in for the Unity engine's scene objects and components: only what the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;

	/// <summary>Makes a scene object with copies of the original's components, at the given place.</summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject source = (GameObject)original;
		GameObject clone = new GameObject(source.name + "(Clone)");
		clone.active = source.active;
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		clone.transform.localScale = source.transform.localScale;
		foreach (Component component in source.components.Where(component => !(component is Transform)))
		{
			Component copy = component.Copy();
			copy.gameObject = clone;
			clone.components.Add(copy);
		}
		return clone;
	}

	/// <summary>Takes effect at once.</summary>
	public static void DestroyImmediate(Object obj)
	{
		if (obj != null)
		{
			((Component)obj).gameObject.components.Remove((Component)obj);
		}
	}

	public override string ToString()
	{
		return name;
	}
}

public class GameObject : Object
{
	public bool active = true;
	public readonly Transform transform;
	public readonly List<Component> components = new List<Component>();

	/// <summary>The new object is in the scene.</summary>
	public GameObject(string name, params Type[] components)
	{
		this.name = name;
		transform = (Transform)AddComponent(typeof(Transform));
		foreach (Type type in components)
		{
			AddComponent(type);
		}
		PlayerLoop.scene.Add(this);
	}

	public Component AddComponent(Type type)
	{
		Component component = (Component)Activator.CreateInstance(type);
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T AddComponent<T>() where T : Component
	{
		return (T)AddComponent(typeof(T));
	}

	public T GetComponent<T>() where T : Component
	{
		return components.OfType<T>().FirstOrDefault();
	}

	/// <summary>Calls the method on each script of this object that has it; false where none has.</summary>
	public bool SendMessage(string methodName, object value)
	{
		bool received = false;
		foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
		{
			received |= script.Call(methodName, value);
		}
		return received;
	}
}

public class Component : Object
{
	public GameObject gameObject;

	public Transform transform
	{
		get { return gameObject.transform; }
	}

	public T GetComponent<T>() where T : Component
	{
		return gameObject.GetComponent<T>();
	}

	internal virtual Component Copy()
	{
		return (Component)MemberwiseClone();
	}
}

/// <summary>Nothing has a parent here, so local and world values are the same.</summary>
public class Transform : Component
{
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Vector3 position
	{
		get { return localPosition; }
		set { localPosition = value; }
	}

	public Quaternion rotation
	{
		get { return localRotation; }
		set { localRotation = value; }
	}

	/// <summary>Moves along the object's own axes.</summary>
	public void Translate(float x, float y, float z)
	{
		Vector3 step = localRotation * new Vector3(x, y, z);
		localPosition = new Vector3(localPosition.x + step.x, localPosition.y + step.y, localPosition.z + step.z);
	}

	/// <summary>Turns by Euler angles in degrees, in the object's own space.</summary>
	public void Rotate(float x, float y, float z)
	{
		localRotation = localRotation * Quaternion.Euler(x, y, z);
	}
}

public class MonoBehaviour : Component
{
	public static void print(object message)
	{
		Console.WriteLine(message);
	}

	/// <summary>Calls the script's public method of that name that takes these arguments, if it has one.</summary>
	internal bool Call(string methodName, params object[] args)
	{
		MethodInfo method = GetType().GetMethod(methodName, Type.GetTypeArray(args));
		method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		return method != null;
	}
}

public class Texture : Object
{
}

public class Material : Object
{
	public Texture mainTexture;
	public Color color = new Color(1, 1, 1, 1);

	internal Material Copy()
	{
		return (Material)MemberwiseClone();
	}
}

/// <summary>Each renderer has a material of its own.</summary>
public class Renderer : Component
{
	public Material material = new Material();

	internal override Component Copy()
	{
		Renderer copy = (Renderer)base.Copy();
		copy.material = material.Copy();
		return copy;
	}
}

public class Mesh : Object
{
	Vector3[] points = new Vector3[0];

	/// <summary>Handed out as a copy, and set by assignment.</summary>
	public Vector3[] vertices
	{
		get { return (Vector3[])points.Clone(); }
		set { points = (Vector3[])value.Clone(); }
	}

	public void RecalculateNormals()
	{
		// Normals only feed a renderer, and this stand-in has none.
	}
}

public class MeshFilter : Component
{
	public Mesh mesh = new Mesh();
}

public class MeshCollider : Component
{
	public bool isTrigger;
}

public class GUIText : Component
{
	public string text;
}
