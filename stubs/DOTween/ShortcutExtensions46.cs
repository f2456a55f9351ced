// Stand-in for DOTween's UI shortcuts (ShortcutExtensions46): fades and colours of CanvasGroup,
// Text and Image (through Graphic.color), and Image.fillAmount, on the engine's clock.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions46
	{
		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return Tweens.To(target, duration, () => { var a = target.alpha; return p => target.alpha = a + (endValue - a) * p; });
		}

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return Tweens.To(target, duration, () => { var a = target.color.a; return p => { var c = target.color; c.a = a + (endValue - a) * p; target.color = c; }; });
		}

		public static Tweener DOColor(this Graphic target, Color endValue, float duration)
		{
			return Tweens.To(target, duration, () => { var a = target.color; return p => target.color = Color.Lerp(a, endValue, p); });
		}

		public static Tweener DOFillAmount(this Image target, float endValue, float duration)
		{
			// The end value is not clamped here; DOTween's DOFillAmount clamps it to 0..1 before
			// tweening.
			return Tweens.To(target, duration, () => { var a = target.fillAmount; return p => target.fillAmount = a + (endValue - a) * p; });
		}
	}
}
