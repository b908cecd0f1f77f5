// Stand-in for UnityEngine.SceneManagement (Unity engine): scene loading by name, handed to the host.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		private string _name;

		internal Scene(string name)
		{
			_name = name;
		}

		public string name { get { return _name; } }
	}

	public static class SceneManager
	{
		private static string active = "";

		// Set by the host: builds the named scene's objects, false when there is no such scene
		public static Func<string, bool> sceneLoader;

		// The old scene's objects go (all but DontDestroyOnLoad roots), then the host builds the new one
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject go in new List<GameObject>(GameObject.all))
			{
				if (go.transform.parent == null && !go.keepOnLoad)
					go.destroyNow();
			}
			if (sceneLoader == null || !sceneLoader(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded");
				return;
			}
			active = sceneName;
		}

		public static Scene GetActiveScene()
		{
			return new Scene(active);
		}
	}
}
