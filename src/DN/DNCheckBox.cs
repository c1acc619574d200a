namespace DN {

	public class DNCheckBox : DNGuiObject {

		public bool isChecked = false;

		// The box flips before its handler runs, so the handler reads the new value.
		protected override void OnMouseUpAsButton(){
			isChecked = !isChecked;
			base.OnMouseUpAsButton();
		}
	}
}
