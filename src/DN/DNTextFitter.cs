/*
 * Switches its object's Text to best-fit sizing when Fit is called.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DN {

	public class DNTextFitter : MonoBehaviour {

		public void Fit(){
			DNUtils.FitText(GetComponent<Text>());
		}
	}
}
