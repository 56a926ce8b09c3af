/*
 * Spawns enemies in fixed waves. Start places the first wave. Each frame Update counts the objects
 * tagged "Enemy", and once none remain it uses the static PlayerMovement.index to pick the next
 * wave method. Every wave method except Wave16 creates one instance of each of the four Enemy
 * prefabs at its own spawn points. Each wave method clears creatingEnemy and sets the static
 * PlayerMovement.waveCmp. Update starts a new wave only while creatingEnemy is false.
 */
using UnityEngine;

public class EnemySpwaner : MonoBehaviour {
		
	/// <summary>
	/// Needs at least four prefabs, since spwanEnemy1 to spwanEnemy4 use indexes 0 to 3.
	/// </summary>
	public GameObject[] Enemy;
	/// <summary>
	/// Needs at least 60 entries: the waves use points 0 to 44 in groups of three and points 45 to
	/// 59 one each.
	/// </summary>
	public GameObject[] spwanpoints;
	public bool creatingEnemy=true;
	/// <summary>
	/// Update overwrites this every frame with the live tagged count, so the initial 10 holds only
	/// until the first frame.
	/// </summary>
	public static int totalEnemies=10;
	public float speed=1;
	// Use this for initialization
	
	void Start () {
		// The first wave puts enemies 1 to 3 at points 0, 1 and 2 and enemy 4 at point 45; later
		// waves continue this pattern.
		spwanEnemy1(0);spwanEnemy2(1);spwanEnemy3(2);spwanEnemy4(45);
		creatingEnemy=false;
	}

	void Update(){
		totalEnemies=GameObject.FindGameObjectsWithTag("Enemy").Length;
		Debug.Log(totalEnemies);
			// Only an index from 0 to 14 matches a case. For any other value no wave runs and
			// creatingEnemy stays true, so no later wave starts.
			if(totalEnemies==0&&!creatingEnemy){
			creatingEnemy=true;
			// Index i calls Wave(i+2), which uses points 3(i+1) to 3(i+1)+2 and 46+i; for example,
			// index 13 calls Wave15 with points 42, 43, 44 and 59.
			switch (PlayerMovement.index){
				case 0: Wave2(); break;
				case 1: Wave3();break;
				case 2: Wave4();break; 
				case 3:	Wave5();break;
				case 4: Wave6();break;
				case 5: Wave7();break;
				case 6: Wave8();break;
				case 7: Wave9();break;
				case 8: Wave10();break;
				case 9: Wave11();break;
				case 10: Wave12();break;
				case 11: Wave13();break;
				case 12: Wave14();break;
				case 13: Wave15();break;
				case 14: Wave16();break;
			}
		}
	}
		void spwanEnemy1(int pointIndex){
			Instantiate(Enemy[0],spwanpoints[pointIndex].transform.position,Quaternion.identity);
		}
		void spwanEnemy2(int pointIndex){
			Instantiate(Enemy[1],spwanpoints[pointIndex].transform.position,Quaternion.identity);
		}
		void spwanEnemy3(int pointIndex){
			Instantiate(Enemy[2],spwanpoints[pointIndex].transform.position,Quaternion.identity);
		}
		void spwanEnemy4(int pointIndex){
			Instantiate(Enemy[3],spwanpoints[pointIndex].transform.position,Quaternion.identity);
		}

		/// <summary>
		/// Besides the steps every wave shares, only this wave resets enemyHealth.enemyHitted to 0.
		/// </summary>
		void Wave2(){
			spwanEnemy1(3);spwanEnemy2(4);spwanEnemy3(5);spwanEnemy4(46);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
			enemyHealth.enemyHitted=0;
		}
		void Wave3(){
			spwanEnemy1(6);spwanEnemy2(7);spwanEnemy3(8);spwanEnemy4(47);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave4(){
			spwanEnemy1(9);spwanEnemy2(10);spwanEnemy3(11);spwanEnemy4(48);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave5(){
			spwanEnemy1(12);spwanEnemy2(13);spwanEnemy3(14);spwanEnemy4(49);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave6(){
			spwanEnemy1(15);spwanEnemy2(16);spwanEnemy3(17);spwanEnemy4(50);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave7(){
			spwanEnemy1(18);spwanEnemy2(19);spwanEnemy3(20);spwanEnemy4(51);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave8(){
			spwanEnemy1(21);spwanEnemy2(22);spwanEnemy3(23);spwanEnemy4(52);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave9(){
			spwanEnemy1(24);spwanEnemy2(25);spwanEnemy3(26);spwanEnemy4(53);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave10(){
			spwanEnemy1(27);spwanEnemy2(28);spwanEnemy3(29);spwanEnemy4(54);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave11(){
			spwanEnemy1(30);spwanEnemy2(31);spwanEnemy3(32);spwanEnemy4(55);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave12(){
			spwanEnemy1(33);spwanEnemy2(34);spwanEnemy3(35);spwanEnemy4(56);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave13(){
			spwanEnemy1(36);spwanEnemy2(37);spwanEnemy3(38);spwanEnemy4(57);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave14(){
			spwanEnemy1(39);spwanEnemy2(40);spwanEnemy3(41);spwanEnemy4(58);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		void Wave15(){
			spwanEnemy1(42);spwanEnemy2(43);spwanEnemy3(44);spwanEnemy4(59);
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
		/// <summary>
		/// Spawns no enemies, so the tagged count stays at zero after this wave.
		/// </summary>
		void Wave16(){
			creatingEnemy=false;
			PlayerMovement.waveCmp=true;
		}
}
