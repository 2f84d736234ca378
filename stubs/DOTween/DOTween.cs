// Stand-in for DOTween's manager: keeps the running tweens and advances them once per host frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			Host.Ticking += Tick;
			Host.Resetting += tweens.Clear;
		}

		public static Sequence Sequence()
		{
			return Add(new Sequence());
		}

		public static int Kill(object target, bool complete = false)
		{
			int count = 0;
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.killed && t.target != null && ReferenceEquals(t.target, target))
				{
					t.Kill(complete);
					count++;
				}
			}
			return count;
		}

		internal static T Add<T>(T t) where T : Tween
		{
			tweens.Add(t);
			return t;
		}

		internal static void Remove(Tween t)
		{
			tweens.Remove(t);
		}

		// Tweens whose target was destroyed stop silently, as in DOTween's safe mode.
		static void Tick(float scaledDt, float unscaledDt)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.killed)
					continue;
				if (t.TargetGone())
					t.killed = true;
				else
					t.Advance(t.unscaled ? unscaledDt : scaledDt);
			}
			tweens.RemoveAll(t => t.killed);
		}
	}
}
