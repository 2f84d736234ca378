// Stand-in for DOTween's Tween: timing shared by tweeners and sequences (delay, loops, ease, update type, kill).
using System;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal object target;
		internal float duration, delay, elapsed;
		internal Ease ease;
		internal int loops = 1, completedLoops;
		internal LoopType loopType;
		internal bool isRelative, unscaled, started, killed;
		internal Action onComplete;

		// Reads the start values, when the tween first runs past its delay.
		internal virtual void Startup() { }
		internal abstract void Render(float p);
		internal virtual void NextLoop() { }
		internal abstract bool TargetGone();

		internal float FullDuration
		{
			get { return delay + duration * Math.Max(loops, 1); }
		}

		public void Play()
		{
		}

		public void Kill(bool complete = false)
		{
			if (killed)
				return;
			if (complete)
			{
				Goto(duration + delay);
				onComplete?.Invoke();
			}
			killed = true;
		}

		// Root tweens: advances by dt, handling delay and loops, and completes when done.
		internal void Advance(float dt)
		{
			elapsed += dt;
			float t = elapsed - delay;
			if (t < 0f)
				return;
			Begin();
			while (t >= duration && (loops < 0 || completedLoops + 1 < loops))
			{
				Render(1f);
				if (duration <= 0f)
					return;
				completedLoops++;
				elapsed -= duration;
				t -= duration;
				NextLoop();
			}
			if (t >= duration)
			{
				Render(1f);
				if (killed)
					return;
				killed = true;
				onComplete?.Invoke();
			}
			else
			{
				Render(t / duration);
			}
		}

		// Tweens nested in a sequence: placed at a time local to their start in it.
		internal void Goto(float local)
		{
			local -= delay;
			if (local < 0f)
				return;
			Begin();
			Render(duration <= 0f || local >= duration ? 1f : local / duration);
		}

		void Begin()
		{
			if (started)
				return;
			started = true;
			Startup();
		}

		internal float Eased(float p)
		{
			switch (ease)
			{
				case Ease.InSine:
					return 1f - (float)Math.Cos(p * Math.PI / 2);
				case Ease.OutSine:
					return (float)Math.Sin(p * Math.PI / 2);
				default:
					return p;
			}
		}
	}
}
