using UnityEngine.UI;

namespace DN {

	public static class DNUtils {

		// Lets the label shrink its font until the text fits its box.
		public static void FitText(Text text){
			text.resizeTextForBestFit = true;
		}
	}
}
