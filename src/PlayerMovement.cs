using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	public static int index;
	public static bool waveCmp;

	void Update () {
		// A finished wave moves index on by one, so EnemySpwaner starts the next wave.
		if(waveCmp){
			waveCmp=false;
			index++;
		}
	}
}
