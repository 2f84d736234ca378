// Stand-in for Unity's Keyframe: one (time, value) key of an AnimationCurve; tangents are not kept.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}
}
