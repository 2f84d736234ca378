using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
			if (table == null)
				table = JsonConvert.DeserializeObject<Table>(Resources.Load<TextAsset>("Data/localization").text);
			if (value == _language)
				return;
			// An unknown language falls back to the first column.
			_language = value;
			column = Math.Max(0, table.columns.IndexOf(value));
			// The engine finds one active object per type, so each receiver type is asked once.
			foreach (Type t in typeof(Localization).Assembly.GetTypes().Where(t => typeof(MonoBehaviour).IsAssignableFrom(t)
				&& t.GetMethod("OnLocalize", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null))
			{
				Component c = UnityEngine.Object.FindObjectOfType(t) as Component;
				if (c != null)
					c.SendMessage("OnLocalize", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// The key itself when it has no text.
	/// </summary>
	public static string Get(string key)
	{
		if (table == null)
			language = language;
		string[] row;
		if (key == null || !table.rows.TryGetValue(key, out row) || row.Length <= column || string.IsNullOrEmpty(row[column]))
			return key;
		return row[column];
	}
}
