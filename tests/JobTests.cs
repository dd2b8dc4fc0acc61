// Tests of the scripts' jobs: each builds the few objects it needs and drives the scripts through the
// stand-in's player loop and SendMessage, as the example host joins them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The scene, the started scripts, the clock and the input are static. xUnit makes a new instance
/// for each test, so the constructor's Reset runs before every test. Reset leaves Screen as it was.
/// </summary>
public class JobTests
{
	const float Frame = 1f / 30;

	public JobTests()
	{
		PlayerLoop.Reset();
	}

	/// <summary>
	/// T comes first among the types, so GetComponent&lt;T&gt; finds it. The object is named after
	/// T and joins the scene through the GameObject constructor.
	/// </summary>
	static T Make<T>(params Type[] others) where T : Component
	{
		return new GameObject(typeof(T).Name, others.Prepend(typeof(T)).ToArray()).GetComponent<T>();
	}

	static void Run(int frames, float deltaTime = Frame)
	{
		for (int i = 0; i < frames; i++)
		{
			PlayerLoop.Frame(deltaTime);
		}
	}

	/// <summary>
	/// The scripts' prints go to a StringWriter while action runs. The finally block puts the
	/// console back even when action throws.
	/// </summary>
	static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	static MeshFilter Water(Type script)
	{
		return Program.Water(script.Name, script).GetComponent<MeshFilter>();
	}

	/// <summary>
	/// Expected wave offset at Time.time. Original is one full-height sine over x+y+z; otherwise it
	/// is two half-height sines, one over x+y and one over z+y. With time 0.5, speed 2, height 1,
	/// rest x 2 and original, it gives sin(3) ≈ 0.141.
	/// </summary>
	static float Waves(Vector3 rest, float speed, float height, bool original)
	{
		float t = Time.time * speed;
		return original ? Mathf.Sin(t + rest.x + rest.y + rest.z) * height : Mathf.Sin(t + rest.x + rest.y) * (height * 0.5f) + Mathf.Sin(t + rest.z + rest.y) * (height * 0.5f);
	}

	[Fact]
	public void CloudPastTheRightEdgeWrapsToTheLeft()
	{
		Transform far = Make<Clouds>().transform;
		Transform near = Make<Clouds>().transform;
		far.position = new Vector3(21, 3, 4);
		// Only x past 20 wraps: 21 becomes -25 with y and z kept, while exactly 20 stays.
		near.position = new Vector3(20, 3, 4);
		Run(1);
		Assert.Equal((-25f, 3f, 4f), (far.position.x, far.position.y, far.position.z));
		Assert.Equal(20f, near.position.x);
	}

	[Fact]
	public void ControleSwitchesParticlesAndBubbles()
	{
		Controle controle = Make<Controle>();
		controle.particula = new GameObject("Particula");
		controle.bolha = new GameObject("Bolha");
		GameObject host = controle.gameObject;
		// Only the exact words act: "desliga" turns the target off and "liga" turns it on, while
		// "ligar" and "Desliga" leave it as it was.
		foreach ((string method, GameObject target) in new[] { ("ligaParticula", controle.particula), ("ligaBolha", controle.bolha) })
		{
			host.SendMessage(method, "desliga");
			Assert.False(target.active);
			host.SendMessage(method, "ligar");
			Assert.False(target.active);
			host.SendMessage(method, "liga");
			Assert.True(target.active);
			host.SendMessage(method, "Desliga");
			Assert.True(target.active);
		}
	}

	[Fact]
	public void ControleMirrorsTheSceneRoot()
	{
		Controle controle = Make<Controle>();
		controle.all = new GameObject("Cena");
		controle.gameObject.SendMessage("trocaLado", "2");
		Assert.Equal(-1f, controle.all.transform.localScale.x);
		// Any value but "1" mirrors, and "3" after "2" keeps -1, so the scale is set, not flipped.
		controle.gameObject.SendMessage("trocaLado", "3");
		Assert.Equal(-1f, controle.all.transform.localScale.x);
		controle.gameObject.SendMessage("trocaLado", "1");
		Assert.Equal(1f, controle.all.transform.localScale.x);
	}

	[Fact]
	public void ControlePicksTheBackground()
	{
		Controle controle = Make<Controle>();
		controle.back = new GameObject("Fundo", typeof(Renderer));
		Texture[] textures = Enumerable.Range(1, 4).Select(i => new Texture { name = "fundo" + i }).ToArray();
		(controle.texture1, controle.texture2, controle.texture3, controle.texture4) = (textures[0], textures[1], textures[2], textures[3]);
		// The material is fetched once, so the checks pass only if the script sets mainTexture on
		// this material rather than replacing it.
		Material material = controle.back.GetComponent<Renderer>().material;
		for (int i = 0; i < 4; i++)
		{
			controle.gameObject.SendMessage("trocaFundo", (i + 1).ToString());
			Assert.Same(textures[i], material.mainTexture);
		}
		// A value past 4 leaves the fourth texture in place.
		controle.gameObject.SendMessage("trocaFundo", "5");
		Assert.Same(textures[3], material.mainTexture);
	}

	[Fact]
	public void CubeGoesRoundTheSquareLoop()
	{
		Cube cube = Make<Cube>();
		cube.speed = 1;
		var phases = new List<(int direcao, Vector3 at)> { (0, cube.transform.localPosition) };
		Printed(() =>
		{
			for (int i = 0; i < 500 && phases.Count < 6; i++)
			{
				Run(1);
				if (cube.direcao != phases[^1].direcao)
				{
					phases.Add((cube.direcao, cube.transform.localPosition));
				}
			}
		});
		// Direction cycles 0 to 3 and back to 0. Each change comes after the cube passes z -2,
		// then rises above y 2, passes z 2, drops below y 0, and passes z -2 again.
		Assert.Equal(new[] { 0, 1, 2, 3, 0, 1 }, phases.Select(phase => phase.direcao));
		Assert.True(phases[1].at.z < -2f);
		Assert.True(phases[2].at.y > 2f);
		Assert.True(phases[3].at.z > 2f);
		Assert.True(phases[4].at.y < 0f);
		Assert.True(phases[5].at.z < -2f);
	}

	[Fact]
	public void CameraSteersWithinItsLimits()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		MouseLook look = Make<MouseLook>();
		GameObject camera = look.gameObject;
		camera.SendMessage("recebeX", "312.7");
		// The fraction of "312.7" is dropped.
		Assert.Equal(312, look.xTouch);
		camera.SendMessage("recebeY", "940");
		camera.SendMessage("perform", "1");
		Run(1);
		// After one frame the x part is sin(π/360), a turn of one degree about x.
		Assert.Equal(Math.Sin(Math.PI / 360), look.transform.rotation.x, 0.001);
		for (int i = 0; i < 100; i++)
		{
			Run(1);
			Quaternion rotation = look.transform.rotation;
			Assert.Equal(0f, rotation.z);
			Assert.InRange(rotation.x, -0.1f, 0.1f);
			Assert.InRange(rotation.y, -0.2f, 0.1f);
		}
		// Mode 2 holds the rotation still, and "3" leaves the mode at 2.
		camera.SendMessage("perform", "2");
		Quaternion still = look.transform.rotation;
		Run(5);
		Assert.Equal(still, look.transform.rotation);
		camera.SendMessage("perform", "3");
		Assert.Equal(2, look.execute);
	}

	[Fact]
	public void ParticlesSpawnSixteenGlowSprites()
	{
		GameObject prefab = new GameObject("Brilho", typeof(Renderer), typeof(brilho));
		// As in BuildScene, the prefab leaves the scene, so it gets no Update and only clones
		// follow the first entry.
		PlayerLoop.scene.Remove(prefab);
		Make<Particles>().particles = prefab;
		var spawned = new List<Vector3>();
		for (int i = 0; i < 20; i++)
		{
			Run(1);
			// A count beyond one plus those seen means a new clone, taken as the last one added.
			if (PlayerLoop.scene.Count - 1 > spawned.Count)
			{
				spawned.Add(PlayerLoop.scene[^1].transform.position);
			}
		}
		// This gives 16 clones, at x -8 to 7 in order and y between -2 and 5, each with its own
		// brilho copy whose tempo is above 0.
		Assert.Equal(17, PlayerLoop.scene.Count);
		Assert.Equal(Enumerable.Range(-8, 16).Select(x => (float)x), spawned.Select(at => at.x));
		Assert.All(spawned, at => Assert.InRange(at.y, -2f, 5f));
		Assert.All(PlayerLoop.scene.Skip(1), clone => Assert.True(clone.GetComponent<brilho>().tempo > 0));
	}

	[Fact]
	public void GlowSpritePulsesGrowsAndWraps()
	{
		brilho glow = Make<brilho>(typeof(Renderer));
		// A zero step runs Start and Update without moving the clock.
		Run(1, 0);
		Assert.InRange(glow.transform.localScale.x, 0.01f, 0.02f);
		Assert.Equal(glow.transform.localScale.x, glow.transform.localScale.z);
		Material material = glow.GetComponent<Renderer>().material;
		material.color = new Color(1, 1, 1, 0.95f);
		Run(1, 0.2f);
		Assert.False(glow.acende);
		material.color = new Color(1, 1, 1, 0.15f);
		Run(1, 0.2f);
		Assert.True(glow.acende);
		// cresce keeps its value through 12 more frames of 0.2 s and flips within the 2 after.
		bool growing = glow.cresce;
		Run(12, 0.2f);
		Assert.Equal(growing, glow.cresce);
		Run(2, 0.2f);
		Assert.Equal(!growing, glow.cresce);
		// Past each edge the sprite reappears on the other side. x is checked within 0.05 and y
		// exactly.
		foreach ((Vector3 from, Vector3 to) in new[] { (new Vector3(8.5f, 0, 0), new Vector3(-8, 0, 0)), (new Vector3(-9, 0, 0), new Vector3(8, 0, 0)), (new Vector3(0, 8.6f, 0), new Vector3(0, -8.5f, 0)), (new Vector3(0, -8.6f, 0), new Vector3(0, 8.5f, 0)) })
		{
			glow.transform.localPosition = from;
			Run(1, 0.01f);
			Vector3 at = glow.transform.localPosition;
			Assert.Equal(to.x, at.x, 0.05f);
			Assert.Equal(to.y, at.y);
		}
	}

	[Fact]
	public void WavesFollowTheRestHeights()
	{
		MeshFilter filter = Water(typeof(Waterr));
		Waterr waterr = filter.GetComponent<Waterr>();
		Vector3[] rest = filter.mesh.vertices;
		MeshCollider previous = null;
		for (int frame = 1; frame <= 4; frame++)
		{
			// Frames 1 to 3 check the two-sine waves, frame 4 the single sine, all against the
			// rest heights read before any frame.
			waterr.useOriginal = frame == 4;
			Printed(() => Run(1));
			Vector3[] now = filter.mesh.vertices;
			for (int i = 0; i < rest.Length; i++)
			{
				Assert.Equal(rest[i].y + Waves(rest[i], waterr.speed, waterr.Height, waterr.useOriginal), now[i].y, 4);
			}
			// A trigger MeshCollider that differs from the last frame's comes first on the object
			// each frame.
			MeshCollider collider = filter.GetComponent<MeshCollider>();
			Assert.True(collider.isTrigger);
			Assert.NotSame(previous, collider);
			previous = collider;
		}
	}

	[Fact]
	public void TiltWaterSpeedTextAndBands()
	{
		MeshFilter filter = Water(typeof(Waterr1));
		Waterr1 water = filter.GetComponent<Waterr1>();
		water.texto = filter.gameObject.AddComponent<GUIText>();
		water.testeee = -0.01f;
		Run(2);
		Assert.Equal(3.5f, water.speed);
		Assert.Equal("aceleração : -0.01 speed : 3.5", water.texto.text);
		MeshCollider collider = filter.GetComponent<MeshCollider>();
		Assert.True(collider.isTrigger);
		Vector3[] now = filter.mesh.vertices;
		float b = water.balanceamento;
		float tilt = water.rotacao;
		Assert.NotEqual(0f, b);
		foreach (Vector3 vertex in now)
		{
			float x = vertex.x;
			// Extra height on top of the two-sine waves for each x: 0 at -6, 2b at -1, -b at 0,
			// -4b at 1, -x²·tilt + b from -5 to -2, and x²·tilt - 3b from 2 to 6. With tilt 0.1
			// and b 0.2, x -3 gets -0.9 + 0.2 = -0.7.
			float band = x < -5 ? 0 : x == -1 ? b * 2 : x == 0 ? -b : x == 1 ? -b * 4 : x < -1 ? -x * x * tilt + b : x * x * tilt - b * 3;
			Assert.Equal(Waves(new Vector3(x, 0, 0), water.speed, water.Height, false) + band, vertex.y, 4);
		}
		water.testeee = 0.5f;
		Run(1);
		Assert.True(water.diminu);
		Assert.NotSame(collider, filter.GetComponent<MeshCollider>());
		water.testeee = -0.5f;
		float speed = water.speed;
		// At -0.5, speed drops by the frame's deltaTime, 0.1 here.
		Run(1, 0.1f);
		Assert.Equal(speed - 0.1f, water.speed, 4);
	}

	[Fact]
	public void SpaceRaisesTheChosenVertex()
	{
		MeshFilter filter = Water(typeof(Waterr1));
		Waterr1 water = filter.GetComponent<Waterr1>();
		water.texto = filter.gameObject.AddComponent<GUIText>();
		// Vertex 3 sits at x -3. With Space pressed it is set to height 2 and its x and z are
		// printed.
		water.qualxy = 3;
		Input.keyDown = KeyCode.Space;
		string printed = Printed(() => Run(1));
		Assert.Equal(2f, filter.mesh.vertices[3].y);
		Assert.Contains("X: -3 Z : 0", printed);
		// The frame clears the key, so the next frame no longer holds that vertex at 2.
		Run(1);
		Assert.NotEqual(2f, filter.mesh.vertices[3].y);
	}

	[Fact]
	public void ExampleRunsTheNativeSidesCommands()
	{
		// The commands go through Send. trocaFundo is a Controle method, while position is no
		// method, so it sets the Transform's property. "1,x" fails to parse and is reported, and
		// Cena has no speed on any component.
		Program.BuildScene();
		string printed = Printed(() => Program.Run(new StringReader("Controle trocaFundo 3\nNuvem position 21,0,0\nframes 1\nNuvem position 1,x\nCena speed 1\n")));
		Assert.Contains("Fundo active=True position=(0.00, 0.00, 0.00) rotation=(0.000, 0.000, 0.000, 1.000) scale=(1.00, 1.00, 1.00) texture=fundo3", printed);
		Assert.Contains("Nuvem active=True position=(-25.00, 0.00, 0.00)", printed);
		Assert.Contains("cannot do \"Nuvem position 1,x\"", printed);
		Assert.Contains("no member speed on Cena", printed);
	}
}
