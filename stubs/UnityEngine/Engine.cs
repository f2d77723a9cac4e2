// Stands in for the Unity engine: scenes and frames, time, input, the screen and its GUI, and the value types the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		// For the host: each scene by name, built in code as the editor's scene would hold it.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName;
		public static bool quitting;

		internal static List<GameObject> roots = new List<GameObject>();
		static string nextLevel;

		// Replaces the scene before the next frame.
		public static void LoadLevel(string name)
		{
			nextLevel = name;
		}

		/// <summary>
		/// Only sets a flag the host reads, unlike Unity, which closes the player.
		/// </summary>
		public static void Quit()
		{
			quitting = true;
		}

		// For the host: one frame of Start, Update, LateUpdate and OnGUI.
		public static void Step()
		{
			if (nextLevel != null) {
				roots.Clear();
				loadedLevelName = nextLevel;
				nextLevel = null;
				levels[loadedLevelName]();
			}
			Time.time += Time.deltaTime;
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Send("Update");
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Send("LateUpdate");
			GUI.calls.Clear();
			GUI.color = Color.white;
			GUI.skin = new GUISkin();
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Send("OnGUI");
			foreach (GameObject o in Object.destroyed)
				o.Detach();
			Object.destroyed.Clear();
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 1/60 s here, unlike Unity, whose deltaTime follows real frame time.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
		public static float time;
	}

	public static class Input
	{
		// For the host: the value each axis holds.
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName)
		{
			float value;
			// An axis never set reads 0 here; Unity throws for an axis not set up in its input
			// settings.
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + random.Next(0, 16777217) / 16777216f * (max - min);
		}
	}

	public static class Mathf
	{
		public static int Abs(int value)
		{
			return Math.Abs(value);
		}

		public static float Abs(float value)
		{
			return Math.Abs(value);
		}

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Math.Abs(target - current) <= maxDelta)
				return target;
			return current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1024 by 768, where Unity reports the real window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum ScaleMode { StretchToFill }

	public class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		// For the host: what this frame drew.
		public static List<GUICall> calls = new List<GUICall>();

		public static void Box(Rect position, string text)
		{
			calls.Add(new GUICall { color = color, text = text, rect = position });
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			calls.Add(new GUICall { color = color, texture = image, rect = position });
		}

		/// <summary>
		/// Scale mode, blending and aspect are ignored here, unlike Unity.
		/// </summary>
		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}
	}

	public class GUICall
	{
		public Color color;
		public string text;
		public Texture2D texture;
		public Rect rect;
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator *(float d, Vector3 a)
		{
			return a * d;
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// All zeros here, while Unity's identity has w = 1.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}
}
