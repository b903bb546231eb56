// Stands in for the Unity engine's frame loop (stand-in only): the host runs frames with the keys held.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Frame
	{
		public static int count;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyed = new List<Object>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// Clears the engine's state and builds the scene at once.
		/// </summary>
		public static void Begin(int scene)
		{
			objects.Clear();
			destroyed.Clear();
			touching.Clear();
			count = 0;
			Time.timeScale = 1;
			Application.quitRequested = false;
			Input.Hold();
			Input.Hold();
			Input.axes.Clear();
			SceneManager.LoadScene(scene);
			SceneManager.Load();
		}

		public static void Run(int frames, params string[] keys)
		{
			for (int i = 0; i < frames; i++)
			{
				Input.Hold(keys);
				Step();
			}
		}

		/// <summary>
		/// Takes a scene's object out of it, so that it stays only as a prefab to instantiate.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			Remove(go, false);
			return go;
		}

		static void Step()
		{
			foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				foreach (Rigidbody2D body in Components<Rigidbody2D>())
					body.transform.position += 0.02f * body.velocity;
				Triggers();
			}
			Each("Update");
			foreach (Animator animator in Components<Animator>())
				animator.Apply();
			GUI.drawn.Clear();
			Each("OnGUI");
			foreach (GameObject go in destroyed.OfType<GameObject>())
				Remove(go);
			destroyed.Clear();
			SceneManager.Load();
			count++;
		}

		/// <summary>
		/// Sends OnTriggerEnter2D, with the other collider, to both objects of each pair of colliders that begin to overlap.
		/// </summary>
		static void Triggers()
		{
			List<CircleCollider2D> colliders = Components<CircleCollider2D>();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					CircleCollider2D a = colliders[i], b = colliders[j];
					if (((Vector2) (a.transform.position - b.transform.position)).magnitude >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
					{
						a.gameObject.Call("OnTriggerEnter2D", b);
						b.gameObject.Call("OnTriggerEnter2D", a);
					}
				}
			touching = now;
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
				if (behaviour.started && behaviour.gameObject.active)
					behaviour.Call(method);
		}

		internal static List<GameObject> Active()
		{
			return objects.Where(go => go.active).ToList();
		}

		static List<T> Components<T>()
		{
			return Active().SelectMany(go => go.GetComponents<T>()).ToList();
		}

		/// <summary>
		/// Takes the object and its children out of the scene; a destroyed object counts as inactive.
		/// </summary>
		internal static void Remove(GameObject go, bool destroy = true)
		{
			go.activeSelf &= !destroy;
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Remove(child.gameObject, destroy);
		}
	}
}
