/*
 * Holds a static flag that tests reset and check after clicks.
 */
using UnityEngine;

public class LevelSwitch : MonoBehaviour {

	public static bool checkad;
}
