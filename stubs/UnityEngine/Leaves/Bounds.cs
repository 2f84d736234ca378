// Stand-in for Unity's Bounds: an axis-aligned box; only its size is kept.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Bounds
	{
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.size = size;
		}
	}
}
