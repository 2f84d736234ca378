using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A const table read from Resources/Data/&lt;name&gt;: list in file order, dict by id.
/// </summary>
public class ConstData<T>
{
	public static Dictionary<string, T> dict;
	public static List<T> list;

	public static void Load(string name, Func<T, string> id)
	{
		list = JsonConvert.DeserializeObject<List<T>>(Resources.Load<TextAsset>("Data/" + name).text);
		dict = list.ToDictionary(id);
	}
}
