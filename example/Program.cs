// Example host: does the engine's part for the scripts in src/. It builds the scene in code, as the scene's
// inspector would wire it, runs frames through the stand-in's player loop and passes on the messages of the
// app's native side. The commands it reads from standard input are in README.md.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		BuildScene();
		Run(Console.In);
	}

	public static void BuildScene()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		Controle controle = new GameObject("Controle", typeof(Controle)).GetComponent<Controle>();
		controle.back = new GameObject("Fundo", typeof(Renderer));
		controle.all = new GameObject("Cena");
		controle.particula = new GameObject("Particula");
		controle.bolha = new GameObject("Bolha");
		controle.texture1 = new Texture { name = "fundo1" };
		controle.texture2 = new Texture { name = "fundo2" };
		controle.texture3 = new Texture { name = "fundo3" };
		controle.texture4 = new Texture { name = "fundo4" };
		new GameObject("Camera", typeof(MouseLook));
		new GameObject("Cube", typeof(Cube)).GetComponent<Cube>().speed = 1;
		new GameObject("Nuvem", typeof(Clouds));
		GameObject glow = new GameObject("Brilho", typeof(Renderer), typeof(brilho));
		// A prefab: only its clones are in the scene.
		PlayerLoop.scene.Remove(glow);
		new GameObject("Particles", typeof(Particles)).GetComponent<Particles>().particles = glow;
		Water("Water", typeof(Waterr));
		Water("Water1", typeof(Waterr1)).GetComponent<Waterr1>().texto = new GameObject("Texto", typeof(GUIText)).GetComponent<GUIText>();
	}

	/// <summary>A water object whose mesh is a row of vertices x = -6 … 6 at rest height 0.</summary>
	public static GameObject Water(string name, Type script)
	{
		GameObject water = new GameObject(name, typeof(MeshFilter), script);
		water.GetComponent<MeshFilter>().mesh.vertices = Enumerable.Range(-6, 13).Select(x => new Vector3(x, 0, 0)).ToArray();
		return water;
	}

	public static void Run(TextReader input)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		for (string line = input.ReadLine(); line != null; line = input.ReadLine())
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length == 2 && words[0] == "frames")
				{
					for (int frame = int.Parse(words[1]); frame > 0; frame--)
					{
						PlayerLoop.Frame(1f / 30);
					}
					PrintScene();
				}
				else if (words.Length == 2 && words[0] == "key")
				{
					Input.keyDown = Enum.Parse<KeyCode>(words[1]);
				}
				else if (words.Length == 3)
				{
					Send(words[0], words[1], words[2]);
				}
				else if (words.Length > 0)
				{
					Console.WriteLine("unknown command: " + line);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot do \"" + line + "\": " + e.Message);
			}
		}
	}

	/// <summary>The native side's message where a script has that method, else an inspector value.</summary>
	static void Send(string objectName, string member, string value)
	{
		GameObject obj = PlayerLoop.scene.Find(candidate => candidate.name == objectName);
		if (obj == null)
		{
			Console.WriteLine("no object " + objectName);
			return;
		}
		if (obj.SendMessage(member, value))
		{
			return;
		}
		foreach (Component component in obj.components)
		{
			FieldInfo field = component.GetType().GetField(member);
			PropertyInfo property = component.GetType().GetProperty(member);
			if (field != null)
			{
				field.SetValue(component, Parse(field.FieldType, value));
				return;
			}
			if (property != null && property.CanWrite)
			{
				property.SetValue(component, Parse(property.PropertyType, value));
				return;
			}
		}
		Console.WriteLine("no member " + member + " on " + objectName);
	}

	static object Parse(Type type, string value)
	{
		if (type == typeof(Vector3))
		{
			float[] parts = value.Split(',').Select(float.Parse).ToArray();
			return new Vector3(parts[0], parts[1], parts[2]);
		}
		return Convert.ChangeType(value, type);
	}

	static void PrintScene()
	{
		foreach (GameObject obj in PlayerLoop.scene)
		{
			Transform transform = obj.transform;
			string line = $"{obj.name} active={obj.active} position={transform.position} rotation={transform.rotation} scale={transform.localScale}";
			Renderer renderer = obj.GetComponent<Renderer>();
			if (renderer != null)
			{
				line += $" texture={renderer.material.mainTexture} alpha={renderer.material.color.a:F2}";
			}
			GUIText text = obj.GetComponent<GUIText>();
			if (text != null)
			{
				line += $" text=\"{text.text}\"";
			}
			MeshFilter filter = obj.GetComponent<MeshFilter>();
			if (filter != null)
			{
				line += " heights=" + string.Join(" ", filter.mesh.vertices.Select(vertex => vertex.y.ToString("F2")));
			}
			Console.WriteLine(line);
		}
	}
}
