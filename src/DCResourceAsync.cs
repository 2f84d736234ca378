using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads from Resources on a later frame and calls back with (path, asset), or (path, null) when
/// nothing is there. The group names a load group and does not change the result.
/// </summary>
public static class DCResourceAsync
{
	private static Loader loader;

	public static void LoadAsync<T>(string path, Action<string, Object> callback, string group) where T : Object
	{
		if (loader == null)
		{
			GameObject go = new GameObject("DCResourceAsync");
			Object.DontDestroyOnLoad(go);
			loader = go.AddComponent<Loader>();
		}
		loader.StartCoroutine(Load<T>(path, callback));
	}

	static IEnumerator Load<T>(string path, Action<string, Object> callback) where T : Object
	{
		yield return null;

		Object obj = Resources.Load<T>(path);
		// An untyped load that finds no asset tries a sprite, since art is not shipped.
		if (obj == null && typeof(T) == typeof(Object))
		{
			obj = Resources.Load<Sprite>(path);
		}
		callback(path, obj == null ? null : obj);
	}

	class Loader : MonoBehaviour
	{
	}
}
