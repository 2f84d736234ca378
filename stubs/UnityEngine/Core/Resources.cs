// Stand-in for Unity's Resources: assets the host registered, data files from the output's Resources folder, blank sprites.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		public static Object Load(string path, Type type)
		{
			if (registry.TryGetValue(path, out Object asset) && asset != null)
			{
				if (type.IsInstanceOfType(asset))
					return asset;
				return asset is GameObject go && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
			}
			if (type.IsAssignableFrom(typeof(TextAsset)))
				foreach (string ext in new[] { ".json", ".csv", ".txt", ".bytes" })
				{
					string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
					if (File.Exists(file))
						return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
				}
			// Unlike Unity, which returns null for a missing asset, any unregistered Sprite path
			// gives a blank sprite, which is then cached under that path.
			if (type == typeof(Sprite))
				return registry[path] = Sprite.Blank(path);
			return null;
		}
	}
}
