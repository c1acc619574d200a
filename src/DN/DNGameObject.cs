namespace DN {

	/// <summary>
	/// Something a state updates each frame until it is finished, such as a timer or an animator.
	/// </summary>
	public abstract class DNGameObject {

		public bool finished = false;

		public abstract void UpdateLogic(float dt);
	}
}
