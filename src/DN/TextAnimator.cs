using System;
using UnityEngine.UI;

namespace DN {

	/// <summary>
	/// Counts a label from one number to another over the seconds, ending on the second.
	/// </summary>
	public class TextAnimator : DNGameObject {

		private int from;
		private int to;
		private Text text;
		private float seconds;
		private float time = 0.0f;

		public TextAnimator(int from, int to, Text text, float seconds){
			this.from = from;
			this.to = to;
			this.text = text;
			this.seconds = seconds;
		}

		public override void UpdateLogic(float dt){
			time += dt;
			float progress = Math.Min(time / seconds, 1.0f);
			text.text = ((int)Math.Round(from + (to - from) * progress)).ToString();
			finished = progress >= 1.0f;
		}
	}

	public class ForcedTextAnimator : TextAnimator {

		public ForcedTextAnimator(int from, int to, Text text, float seconds) : base(from, to, text, seconds){
		}
	}
}
