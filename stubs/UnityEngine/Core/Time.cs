// Stand-in for Unity's Time: advanced by Host.Frame; timeScale scales game time, not real time.
namespace UnityEngine
{
	public static class Time
	{
		internal static double m_Time, m_Real;

		public static float time => (float)m_Time;

		public static float deltaTime { get; private set; }

		public static float unscaledDeltaTime { get; private set; }

		public static float timeScale { get; set; } = 1f;

		public static float realtimeSinceStartup => (float)m_Real;

		public static int frameCount { get; private set; }

		internal static void Advance(float seconds)
		{
			frameCount++;
			unscaledDeltaTime = seconds;
			deltaTime = seconds * timeScale;
			m_Time += deltaTime;
			// Unlike Unity's wall clock, real time here moves only by the seconds each frame is
			// given.
			m_Real += seconds;
		}

		internal static void Reset()
		{
			m_Time = m_Real = 0;
			deltaTime = unscaledDeltaTime = 0;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
