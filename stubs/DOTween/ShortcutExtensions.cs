// Stand-in for DOTween's shortcut extensions on engine components: the DO* tweens src starts, and DOKill.
using System;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Each shortcut builds a Tweener around a getter and setter over the component's floats, with
	/// V3 splitting a Vector3 into three. The Tweener registers itself on construction, so it runs
	/// without Play.
	/// </summary>
	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return V3(target, endValue, duration, () => target.localScale, v => target.localScale = v);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return new Tweener(target, duration, new[] { endValue }, () => new[] { target.localScale.y }, v =>
			{
				Vector3 s = target.localScale;
				s.y = v[0];
				target.localScale = s;
			});
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return V3(target, endValue, duration, () => target.localPosition, v => target.localPosition = v);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return new Tweener(target, duration, new[] { endValue }, () => new[] { target.localPosition.x }, v =>
			{
				Vector3 p = target.localPosition;
				p.x = v[0];
				target.localPosition = p;
			});
		}

		// Interpolates Euler angles, so a relative 90-degree step stays a 90-degree turn.
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
		{
			return V3(target, endValue, duration, () => target.localEulerAngles, v => target.localEulerAngles = v);
		}

		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
		{
			return new Tweener(target, duration, new[] { endValue.x, endValue.y },
				() => new[] { target.anchoredPosition.x, target.anchoredPosition.y },
				v => target.anchoredPosition = new Vector2(v[0], v[1]));
		}

		public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
		{
			return new Tweener(target, duration, new[] { endValue.r, endValue.g, endValue.b, endValue.a },
				() => { Color c = target.color; return new[] { c.r, c.g, c.b, c.a }; },
				v => target.color = new Color(v[0], v[1], v[2], v[3]));
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}

		static Tweener V3(Transform target, Vector3 endValue, float duration, Func<Vector3> get, Action<Vector3> set)
		{
			return new Tweener(target, duration, new[] { endValue.x, endValue.y, endValue.z },
				() => { Vector3 c = get(); return new[] { c.x, c.y, c.z }; },
				v => set(new Vector3(v[0], v[1], v[2])));
		}
	}
}
