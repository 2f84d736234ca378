// Stand-in for PlayMaker's FsmString variable.
using System;

namespace HutongGames.PlayMaker
{
	/// <summary>
	/// Unlike PlayMaker's, this holds no variable name.
	/// </summary>
	[Serializable]
	public class FsmString
	{
		public string Value;

		public static implicit operator FsmString(string value)
		{
			return new FsmString { Value = value };
		}
	}
}
