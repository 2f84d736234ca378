// Stand-in for PlayMaker's FsmVar: a method argument holding a plain value (int, float, bool or string).
using System;

namespace HutongGames.PlayMaker
{
	[Serializable]
	public class FsmVar
	{
		public object value;

		public Type RealType
		{
			get { return value != null ? value.GetType() : typeof(object); }
		}

		public void UpdateValue()
		{
		}

		public object GetValue()
		{
			return value;
		}
	}
}
