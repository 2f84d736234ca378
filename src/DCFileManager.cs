using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// JSON files: the saved copy is Application.persistentDataPath/&lt;name&gt;.json, the bundled default
/// is the TextAsset Resources/Data/&lt;name&gt;.
/// </summary>
public static class DCFileManager
{
	static readonly Dictionary<string, Type> fileTypes = new Dictionary<string, Type>
	{
		{ "userData", typeof(UserData) },
		{ "settingData", typeof(SettingData) },
	};

	public static T StringToObject<T>(string text)
	{
		return JsonConvert.DeserializeObject<T>(text);
	}

	public static string ObjectToString(object body)
	{
		return JsonConvert.SerializeObject(body, Formatting.Indented);
	}

	static string SavePath(string name)
	{
		return Path.Combine(Application.persistentDataPath, name + ".json");
	}

	/// <summary>
	/// The saved copy, else the bundled default. With load false only the entry is made, for a
	/// caller that sets the body itself.
	/// </summary>
	public static DCFileData getFileData(string name, bool load = true)
	{
		if (!load)
			return new DCFileData(null);

		string path = SavePath(name);
		if (File.Exists(path))
			return new DCFileData(JsonConvert.DeserializeObject(File.ReadAllText(path), fileTypes[name]));
		return getFileFromResource(name);
	}

	public static DCFileData getFileFromResource(string name)
	{
		TextAsset text = Resources.Load<TextAsset>("Data/" + name);
		return new DCFileData(JsonConvert.DeserializeObject(text.text, fileTypes[name]));
	}

	public static void SaveFile(string name, object body)
	{
		File.WriteAllText(SavePath(name), ObjectToString(body));
	}
}
