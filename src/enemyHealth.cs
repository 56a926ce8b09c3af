/*
 * Holds a static hit count, shared without any instance.
 */
using UnityEngine;

public class enemyHealth : MonoBehaviour {

	public static int enemyHitted;
}
