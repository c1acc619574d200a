/*
 * Another button kind that keeps DNGuiObject's tap handling as is.
 */
namespace DN {

	public class DNFlatRoundButton : DNGuiObject {
	}
}
