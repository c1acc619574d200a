// Stand-in for DOTween (DG.Tweening): the tween calls the game makes. A tween sets its end value and
// runs its OnComplete once its delay and duration have passed in frames; there is no easing.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum Ease { Linear }

	public class Tween {
		static readonly List<Tween> running = new();
		readonly object target;
		readonly float duration;
		readonly Action end;
		float delay, elapsed;
		Action onComplete;

		internal Tween(object target, float duration, Action end) {
			this.target = target;
			this.duration = duration;
			this.end = end;
			running.Add(this);
		}

		public Tween SetDelay(float seconds) { delay = seconds; return this; }
		public Tween SetEase(Ease ease) => this;
		public Tween OnComplete(Action action) { onComplete = action; return this; }

		void Finish() {
			if (!running.Remove(this)) return;
			end();
			onComplete?.Invoke();
		}

		/// <summary>
		/// Tweens move only when StandIn.Frame calls this, while DOTween advances them itself on
		/// each engine update.
		/// </summary>
		internal static void Step(float deltaTime) {
			foreach (var tween in running.ToArray())
				if ((tween.elapsed += deltaTime) >= tween.delay + tween.duration) tween.Finish();
		}

		internal static void Complete(object target) => running.FindAll(t => t.target == target).ForEach(t => t.Finish());
		internal static void Kill(object target) => running.RemoveAll(t => t.target == target);
	}

	public static class ShortcutExtensions {
		public static Tween DOScale(this Transform t, Vector3 end, float duration) => new(t, duration, () => t.localScale = end);
		public static Tween DOColor(this Text t, Color end, float duration) => new(t, duration, () => t.color = end);
		public static Tween DOFade(this Text t, float end, float duration) => new(t, duration, () => t.color = t.color with { a = end });
		public static Tween DOFade(this SpriteRenderer s, float end, float duration) => new(s, duration, () => s.color = s.color with { a = end });
		/// <summary>
		/// Returns nothing here; DOTween's DOComplete and DOKill return how many tweens they
		/// affected.
		/// </summary>
		public static void DOComplete(this Component c) => Tween.Complete(c);
		public static void DOKill(this Component c) => Tween.Kill(c);
	}
}
