using System;

namespace DN {

	/// <summary>
	/// Runs the action each time the seconds pass, the given number of times.
	/// </summary>
	public class DNTimer : DNGameObject {

		private Action action;
		private float seconds;
		private int times;
		private float time = 0.0f;

		public DNTimer(Action action, float seconds, int times){
			this.action = action;
			this.seconds = seconds;
			this.times = times;
		}

		public override void UpdateLogic(float dt){
			time += dt;
			if (time >= seconds){
				time -= seconds;
				action();
				finished = --times <= 0;
			}
		}
	}
}
