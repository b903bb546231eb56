// Stands in for the Unity engine: scenes, built by the scene setup and loaded at the end of a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		static Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static Scene activeScene;
		static int? requested;

		// Stand-in only: the scene setup registers each scene's build index, name and the method
		// that builds its objects.
		public static void Register(int buildIndex, string name, Action build)
		{
			scenes[buildIndex] = (name, build);
		}

		public static Scene GetActiveScene()
		{
			return activeScene;
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			requested = sceneBuildIndex;
		}

		public static void LoadScene(string sceneName)
		{
			LoadScene(scenes.First(scene => scene.Value.name == sceneName).Key);
		}

		// Stand-in only: destroys every object not kept by DontDestroyOnLoad, then builds the requested scene.
		internal static void Load()
		{
			if (requested == null)
				return;
			int index = requested.Value;
			requested = null;
			foreach (GameObject go in Frame.objects.Where(go => go.transform.parent == null && !go.kept).ToList())
				Frame.Remove(go);
			activeScene = new Scene { buildIndex = index, name = scenes[index].name };
			scenes[index].build();
		}
	}
}
