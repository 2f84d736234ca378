// Stand-in for PlayMaker's FsmInt variable.
using System;

namespace HutongGames.PlayMaker
{
	[Serializable]
	public class FsmInt
	{
		public int Value;

		public static implicit operator FsmInt(int value)
		{
			return new FsmInt { Value = value };
		}
	}
}
