// Stand-in for DOTween's Tweener: moves one value (a few floats read and written through the target) to an end value.
using System;

namespace DG.Tweening
{
	/// <summary>
	/// Start values are read once past the delay; a relative endValue is the change, which
	/// Incremental loops add each loop.
	/// </summary>
	public class Tweener : Tween
	{
		readonly Func<float[]> getter;
		readonly Action<float[]> setter;
		readonly float[] endValue;
		float[] from, change;

		internal Tweener(object target, float duration, float[] endValue, Func<float[]> getter, Action<float[]> setter)
		{
			this.target = target;
			this.duration = duration;
			this.endValue = endValue;
			this.getter = getter;
			this.setter = setter;
			DOTween.Add(this);
		}

		internal override bool TargetGone()
		{
			return target is UnityEngine.Object o && o == null;
		}

		internal override void Startup()
		{
			from = getter();
			change = new float[from.Length];
			for (int i = 0; i < from.Length; i++)
				change[i] = isRelative ? endValue[i] : endValue[i] - from[i];
		}

		internal override void NextLoop()
		{
			if (loopType == LoopType.Incremental)
				for (int i = 0; i < from.Length; i++)
					from[i] += change[i];
		}

		internal override void Render(float p)
		{
			if (TargetGone())
				return;
			float e = Eased(p);
			float[] v = new float[from.Length];
			for (int i = 0; i < v.Length; i++)
				v[i] = from[i] + change[i] * e;
			setter(v);
		}
	}
}
