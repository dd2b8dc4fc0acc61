// Stand-in for the Unity engine's value types and maths: only what the scripts and the example call.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector3
{
	public float x;
	public float y;
	public float z;

	public Vector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public void Normalize()
	{
		float length = (float)Math.Sqrt(x * x + y * y + z * z);
		this = length > 1e-5f ? new Vector3(x / length, y / length, z / length) : new Vector3();
	}

	public override string ToString()
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
}

public struct Quaternion
{
	public float x;
	public float y;
	public float z;
	public float w;
	public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

	public Quaternion(float x, float y, float z, float w)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	/// <summary>Degrees about z, then x, then y.</summary>
	public static Quaternion Euler(float x, float y, float z)
	{
		return AngleAxis(y, 0, 1, 0) * AngleAxis(x, 1, 0, 0) * AngleAxis(z, 0, 0, 1);
	}

	static Quaternion AngleAxis(float degrees, float ax, float ay, float az)
	{
		double half = degrees * Math.PI / 360;
		float sin = (float)Math.Sin(half);
		return new Quaternion(ax * sin, ay * sin, az * sin, (float)Math.Cos(half));
	}

	public static Quaternion operator *(Quaternion a, Quaternion b)
	{
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	/// <summary>Turns v by q: v + w t + u × t, where u is q's vector part and t = 2 u × v.</summary>
	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		float tx = 2 * (q.y * v.z - q.z * v.y);
		float ty = 2 * (q.z * v.x - q.x * v.z);
		float tz = 2 * (q.x * v.y - q.y * v.x);
		return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
	}

	public override string ToString()
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
	}
}

public struct Color
{
	public float r;
	public float g;
	public float b;
	public float a;

	public Color(float r, float g, float b, float a)
	{
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}
}

public static class Mathf
{
	public static float Sin(float f)
	{
		return (float)Math.Sin(f);
	}

	public static float Floor(float f)
	{
		return (float)Math.Floor(f);
	}

	public static float Clamp(float value, float min, float max)
	{
		return Math.Min(Math.Max(value, min), max);
	}

	/// <summary>t is clamped to 0..1.</summary>
	public static float Lerp(float a, float b, float t)
	{
		return a + (b - a) * Clamp(t, 0, 1);
	}
}

public static class Random
{
	static readonly System.Random generator = new System.Random();

	/// <summary>
	/// Since NextDouble stays below 1, max itself never comes back here, while Unity's float Range
	/// can return max.
	/// </summary>
	public static float Range(float min, float max)
	{
		return min + (float)generator.NextDouble() * (max - min);
	}
}
