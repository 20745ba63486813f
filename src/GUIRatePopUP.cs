using UnityEngine;

public class GUIRatePopUP : MonoBehaviour
{
	// While set, the menu ignores taps.
	public static bool Is_PopUpon;
}
