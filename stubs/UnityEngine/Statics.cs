// Stands in for the Unity engine: input, time, immediate-mode GUI, log, application and random.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		Space, D, Q, S, Z, UpArrow, DownArrow, LeftArrow, RightArrow
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> before = new HashSet<string>();
		// Stand-in only: the axes' values, set by the host; 0 unless set.
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		// Stand-in only: the keys held in the coming frame, by KeyCode name or by the engine's key name.
		public static void Hold(params string[] keys)
		{
			before = held;
			held = new HashSet<string>(keys);
		}

		public static bool GetKey(string name)
		{
			return held.Contains(name);
		}

		public static bool GetKey(KeyCode key)
		{
			return GetKey(key.ToString());
		}

		public static bool GetKeyUp(string name)
		{
			return before.Contains(name) && !held.Contains(name);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return GetKeyUp(key.ToString());
		}

		public static float GetAxis(string axisName)
		{
			return axes.GetValueOrDefault(axisName);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime
		{
			get { return 0.02f * timeScale; }
		}
	}

	public static class GUI
	{
		// Stand-in only: each box drawn in the last OnGUI, with its rectangle on screen clipped by
		// the groups around it.
		public static readonly List<(Texture2D image, Rect visible)> drawn = new List<(Texture2D, Rect)>();
		static Stack<Rect> groups = new Stack<Rect>();

		public static void BeginGroup(Rect position)
		{
			groups.Push(Clip(position));
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		public static void Box(Rect position, Texture2D image)
		{
			drawn.Add((image, Clip(position)));
		}

		static Rect Clip(Rect r)
		{
			if (groups.Count == 0)
				return r;
			Rect g = groups.Peek();
			float x = Math.Max(g.x, g.x + r.x);
			float y = Math.Max(g.y, g.y + r.y);
			float width = Math.Min(g.x + g.width, g.x + r.x + r.width) - x;
			float height = Math.Min(g.y + g.height, g.y + r.y + r.height) - y;
			return new Rect(x, y, Math.Max(0, width), Math.Max(0, height));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string dataPath = Directory.GetCurrentDirectory();
		// Stand-in only: set by Quit, read by the host.
		public static bool quitRequested;

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}
}
