/*
 * A button kind that keeps DNGuiObject's tap handling unchanged.
 */
namespace DN {

	public class DNButtonUpDownIcon : DNGuiObject {
	}
}
