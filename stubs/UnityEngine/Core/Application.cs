// Stand-in for Unity's Application: an Android player whose save folder the host sets; Quit ends the host's frame loop.
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string m_PersistentDataPath;

		public static string persistentDataPath
		{
			get
			{
				if (m_PersistentDataPath == null)
					m_PersistentDataPath = Path.Combine(Path.GetTempPath(), "persistent-data");
				Directory.CreateDirectory(m_PersistentDataPath);
				return m_PersistentDataPath;
			}
			set => m_PersistentDataPath = value;
		}

		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static void Quit() => Host.quitRequested = true;

		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}
}
