// Stand-in for DOTween's TweenSettingsExtensions: chained settings that return the receiver's own type.
using System;

namespace DG.Tweening
{
	/// <summary>
	/// Every setter stores one Tween field; SetLoops turns 0 into 1, and a negative count loops
	/// forever in Advance.
	/// </summary>
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			t.unscaled = isIndependentUpdate;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
		{
			t.isRelative = isRelative;
			return t;
		}

		public static T OnComplete<T>(this T t, Action action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}
