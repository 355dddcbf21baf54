// Stand-in for Unity's value types and static services (UnityEngine): maths, time, screen, touch input,
// PlayerPrefs, Application, Debug and the GUI and texture calls of the fade, which draw nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return Mathf.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	// Kept as its Euler angles: nothing here rotates by a quaternion.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Max(0f, Math.Min(1f, t)); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)clock; } }
		// Kept in double so that 30 frames of 1/30 s make one second.
		internal static double clock;
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640 here, unlike Unity, which reports the device's screen size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	/// <summary>The fingers on the screen this frame, set by the host.</summary>
	public static class Input
	{
		public static Touch[] touches { get; set; } = new Touch[0];
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	/// <summary>Kept in memory, and also in a file of KEY=VALUE lines when the host names one.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static string file;

		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
			if (file != null) File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			ints.Clear();
			file = null;
		}

		public static void UseFile(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] kv = line.Split('=');
				if (kv.Length == 2 && int.TryParse(kv[1].Trim(), out int value)) ints[kv[0].Trim()] = value;
			}
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		/// <summary>
		/// Prints the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Engine.Say("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		/// <summary>
		/// These calls do nothing here; in Unity they read screen pixels into the texture, set one
		/// pixel and upload the changes.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	/// <summary>Draws nothing; keeps the colour last set.</summary>
	public static class GUI
	{
		public static Color color;
		public static void DrawTexture(Rect position, Texture2D image) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
