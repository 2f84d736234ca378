// Stand-in for DOTween's Sequence: tweens and callbacks placed on one timeline; its ease maps the whole timeline.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	/// <summary>
	/// Callbacks fire only once in this stub, whereas DOTween fires them again on every loop of a
	/// looping sequence.
	/// </summary>
	public class Sequence : Tween
	{
		class Entry
		{
			public float at;
			public Tween tween;
			public Action callback;
			public bool fired;
		}

		readonly List<Entry> entries = new List<Entry>();
		float lastAppendAt;

		internal Sequence()
		{
			ease = Ease.Linear;
		}

		public Sequence Append(Tween t)
		{
			lastAppendAt = duration;
			return Insert(duration, t);
		}

		public Sequence Join(Tween t)
		{
			return Insert(lastAppendAt, t);
		}

		public Sequence AppendCallback(Action callback)
		{
			entries.Add(new Entry { at = duration, callback = callback });
			return this;
		}

		Sequence Insert(float at, Tween t)
		{
			DOTween.Remove(t);
			entries.Add(new Entry { at = at, tween = t });
			duration = Math.Max(duration, at + t.FullDuration);
			return this;
		}

		internal override bool TargetGone()
		{
			foreach (Entry e in entries)
				if (e.tween != null && e.tween.TargetGone())
					return true;
			return false;
		}

		internal override void Render(float p)
		{
			float pos = Eased(p) * duration;
			foreach (Entry e in entries)
			{
				if (killed)
					return;
				if (pos < e.at)
					continue;
				if (e.tween != null)
					e.tween.Goto(pos - e.at);
				else if (!e.fired)
				{
					e.fired = true;
					e.callback();
				}
			}
		}
	}
}
