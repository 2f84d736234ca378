using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Texts by key from Resources/Data/localization (one column per language).
/// </summary>
public static class Localization
{
	class Table
	{
		public List<string> columns;
		public Dictionary<string, string[]> rows;
	}

	static Table table;
	static string _language;
	static int column;

	/// <summary>
	/// Setting a new language switches every Get at once and sends OnLocalize to the active
	/// receivers, so open screens redraw.
	/// </summary>
	public static string language
	{
		get { return _language ?? "english"; }
		set
		{
			if (value == _language)
				return;
			_language = value;
			column = GetTable().columns.IndexOf(value);
			foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
				go.SendMessage("OnLocalize", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// The key itself when it has no text.
	/// </summary>
	public static string Get(string key)
	{
		string[] row;
		if (key == null || !GetTable().rows.TryGetValue(key, out row))
			return key;
		return row[column];
	}

	static Table GetTable()
	{
		if (table == null)
		{
			table = JsonConvert.DeserializeObject<Table>(Resources.Load<TextAsset>("Data/localization").text);
			column = table.columns.IndexOf(language);
		}
		return table;
	}
}
