// Stand-in for Unity's Screen: a size in pixels that the host sets.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 1280;

		public static int height { get; set; } = 720;

		public static int sleepTimeout { get; set; }

		internal static void Reset()
		{
			width = 1280;
			height = 720;
			sleepTimeout = 0;
		}
	}
}
