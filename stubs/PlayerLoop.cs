// Stand-in for the Unity engine's player loop, clock, input and screen: what the example and the tests drive.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class PlayerLoop
{
	public static readonly List<GameObject> scene = new List<GameObject>();
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	/// <summary>
	/// Runs one frame: Start() once before the first Update() of every script on every active scene
	/// object, then Update(). The key pressed counts for this frame only.
	/// </summary>
	public static void Frame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		MonoBehaviour[] scripts = scene.Where(obj => obj.active).SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToArray();
		foreach (MonoBehaviour script in scripts)
		{
			if (started.Add(script))
			{
				script.Call("Start");
			}
		}
		foreach (MonoBehaviour script in scripts)
		{
			script.Call("Update");
		}
		Input.keyDown = KeyCode.None;
	}

	/// <summary>An empty scene at time 0.</summary>
	public static void Reset()
	{
		scene.Clear();
		started.Clear();
		Time.time = 0;
		Input.acceleration = new Vector3();
		Input.keyDown = KeyCode.None;
	}
}

public static class Time
{
	public static float deltaTime;
	public static float time;
}

public enum KeyCode
{
	None,
	Space
}

public static class Input
{
	public static Vector3 acceleration;
	public static KeyCode keyDown;

	public static bool GetKeyDown(KeyCode key)
	{
		return key == keyDown;
	}
}

public static class Screen
{
	public static int width;
	public static int height;
}
