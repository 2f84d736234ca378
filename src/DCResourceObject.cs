using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Inspector reference to an asset by its Resources path.
/// </summary>
[Serializable]
public class DCResourceObject
{
	public string path;

	public T Load<T>(string group = null) where T : Object
	{
		return Resources.Load<T>(path);
	}

	public void LoadAsync(Action<string, Object> callback, string group = null)
	{
		DCResourceAsync.LoadAsync<Object>(path, callback, group);
	}
}
