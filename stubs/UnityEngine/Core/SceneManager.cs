// Stand-in for Unity's SceneManager: a load runs the builder the host registered, at the start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();

		public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

		public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName, mode);

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			if (!scenes.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			AsyncOperation op = new AsyncOperation();
			pending.Add((sceneName, mode, op));
			return op;
		}

		// Single destroys every scene object not marked DontDestroyOnLoad; Additive keeps them. A held activation waits at 0.9.
		internal static void Process()
		{
			foreach ((string name, LoadSceneMode mode, AsyncOperation op) p in pending.ToArray())
			{
				if (!p.op.allowSceneActivation)
				{
					p.op.progress = 0.9f;
					continue;
				}
				pending.Remove(p);
				if (p.mode == LoadSceneMode.Single)
					foreach (GameObject go in Host.roots.ToArray())
						if (!go.dontDestroy)
							Host.DestroyNow(go);
				try
				{
					scenes[p.name]();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
				p.op.progress = 1f;
				p.op.isDone = true;
			}
		}
	}
}
