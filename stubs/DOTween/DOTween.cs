// Stand-in for DOTween (DG.Tweening): tweens move their target's value over their duration on
// the engine's virtual clock (linear, whatever the ease), set the end value, then fire
// OnComplete once, on a later frame. A tween whose target is destroyed is killed silently.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { Linear, InQuad, OutQuad, OutQuint, InBack, OutBack, OutBounce }

	public abstract class Tween
	{
		internal UnityEngine.Object target;
		internal float duration;
		internal float delay;
		internal float elapsed;
		internal TweenCallback onComplete;
		internal Func<Action<float>> begin;
		internal Action<float> apply;
		internal bool active = true;
	}

	public class Tweener : Tween
	{
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t)
		{
			Tweens.Kill(t, false);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Tweens.To(target, duration, () => { var a = target.localScale; return p => target.localScale = Vector3.LerpUnclamped(a, endValue, p); });
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return Tweens.To(target, duration, () => { var a = target.position; return p => target.position = Vector3.LerpUnclamped(a, endValue, p); });
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
		{
			return Tweens.To(target, duration, () => { var a = target.position.x; return p => { var v = target.position; v.x = a + (endValue - a) * p; target.position = v; }; });
		}

		/// <summary>
		/// The snapping argument is ignored here, unlike DOTween, where true rounds the tweened
		/// value to whole numbers.
		/// </summary>
		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Tweens.To(target, duration, () => { var a = target.position.y; return p => { var v = target.position; v.y = a + (endValue - a) * p; target.position = v; }; });
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return Tweens.To(target, duration, () => { var a = target.localPosition; return p => target.localPosition = Vector3.LerpUnclamped(a, endValue, p); });
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return Tweens.To(target, duration, () => { var a = target.localPosition.x; return p => { var v = target.localPosition; v.x = a + (endValue - a) * p; target.localPosition = v; }; });
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			return Tweens.To(target, duration, () => { var a = target.localPosition.y; return p => { var v = target.localPosition; v.y = a + (endValue - a) * p; target.localPosition = v; }; });
		}

		/// <summary>
		/// As in DOMoveY, snapping is ignored here, where DOTween would round each value to a whole
		/// number.
		/// </summary>
		public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Tweens.To(target, duration, () => { var a = target.localPosition.z; return p => { var v = target.localPosition; v.z = a + (endValue - a) * p; target.localPosition = v; }; });
		}

		public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration)
		{
			return Tweens.To(target, duration, () =>
			{
				var done = Vector3.zero;
				return p => { var d = byValue * p; target.localPosition += d - done; done = d; };
			});
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			return DORotateQuaternion(target, Quaternion.Euler(endValue), duration);
		}

		public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
		{
			return Tweens.To(target, duration, () => { var a = target.rotation; return p => target.rotation = p >= 1 ? endValue : Quaternion.Lerp(a, endValue, p); });
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
		{
			var end = Quaternion.Euler(endValue);
			return Tweens.To(target, duration, () => { var a = target.localRotation; return p => target.localRotation = p >= 1 ? end : Quaternion.Lerp(a, end, p); });
		}

		/// <summary>
		/// Unlike DOTween, which shakes in random directions shaped by randomness, this ignores
		/// randomness and moves along a circle in x and y, vibrato full turns over the duration, on
		/// the same path every run.
		/// </summary>
		public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
		{
			return Tweens.To(target, duration, () =>
			{
				var a = target.localPosition;
				return p =>
				{
					float s = p >= 1 ? 0 : strength * (fadeOut ? 1 - p : 1);
					float angle = p * vibrato * 2 * (float)Math.PI;
					target.localPosition = a + new Vector3(Mathf.Sin(angle) * s, Mathf.Cos(angle) * s, 0);
				};
			});
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return Tweens.KillTarget(target, complete);
		}

		public static int DOComplete(this Component target)
		{
			return Tweens.KillTarget(target, true);
		}
	}

	// The running tweens; Headless.Engine.Step advances them once a frame.
	internal static class Tweens
	{
		internal static readonly List<Tween> all = new List<Tween>();

		internal static Tweener To(UnityEngine.Object target, float duration, Func<Action<float>> begin)
		{
			var t = new Tweener { target = target, duration = duration, begin = begin };
			all.Add(t);
			return t;
		}

		internal static void Advance(float dt)
		{
			foreach (var t in all.ToArray())
			{
				if (!t.active)
					continue;
				if (t.target == null)
				{
					Drop(t);
					continue;
				}
				t.elapsed += dt;
				if (t.elapsed + 1e-4f < t.delay)
					continue;
				float p = t.duration <= 0 || t.elapsed + 1e-4f >= t.delay + t.duration ? 1 : Mathf.Clamp01((t.elapsed - t.delay) / t.duration);
				if (!Apply(t, p))
					continue;
				if (p >= 1)
					Finish(t);
			}
		}

		static bool Apply(Tween t, float p)
		{
			try
			{
				if (t.apply == null)
					t.apply = t.begin();
				t.apply(p);
				return true;
			}
			catch (Exception)
			{
				Drop(t);
				return false;
			}
		}

		static void Drop(Tween t)
		{
			t.active = false;
			all.Remove(t);
		}

		static void Finish(Tween t)
		{
			Drop(t);
			if (t.onComplete == null)
				return;
			try
			{
				t.onComplete();
			}
			catch (Exception e)
			{
				Headless.Engine.Report(e);
			}
		}

		internal static void Kill(Tween t, bool complete)
		{
			if (!t.active)
				return;
			if (complete && t.target != null && Apply(t, 1))
				Finish(t);
			else
				Drop(t);
		}

		internal static int KillTarget(UnityEngine.Object target, bool complete)
		{
			int n = 0;
			foreach (var t in all.ToArray())
				if (t.active && ReferenceEquals(t.target, target))
				{
					Kill(t, complete);
					n++;
				}
			return n;
		}
	}
}

namespace DG.Tweening.Core
{
	// Placeholder: the game imports this namespace but uses nothing from it.
	public abstract class ABSSequentiable
	{
	}
}

namespace DG.Tweening.Core.Enums
{
	// Placeholder: the game imports this namespace but uses nothing from it.
	public enum UpdateNotice
	{
	}
}

namespace DG.Tweening.Plugins.Core.PathCore
{
	// Placeholder: the game imports this namespace but uses nothing from it.
	public struct ControlPoint
	{
	}
}
