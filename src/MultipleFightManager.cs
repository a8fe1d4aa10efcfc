using UnityEngine;

/// <summary>
/// Hands the fight turn each second to whichever live enemy is closest to the player. allEnemies
/// must hold at least one slot, because betDistance[0] is read unconditionally.
/// </summary>
public class MultipleFightManager : MonoBehaviour {
	//All the enemies in there 
	public GameObject[] allEnemies;
	//All the distances from the enemy to the nin player 
	private float[] betDistance;
	private GameObject ninjaPlayer;
	private float min;
	private int indexMin;

	void Start () {
		ninjaPlayer = GameObject.FindGameObjectWithTag("Player");
		InvokeRepeating("myTurnCheck",5,1);
		// Allocated after scheduling, which is fine because the first check only runs 5 seconds
		// later.
		betDistance = new float[allEnemies.Length];


	}
	
	
	private void myTurnCheck(){
		//Get all written distance
		//grab the closest one, and set it to true only for that one

		//Find all the distances
		for (int i =0; i<allEnemies.Length; i++) {
			if(allEnemies[i] != null && !GameManager.GameOver){
				betDistance[i] = Vector3.Distance(ninjaPlayer.transform.position, allEnemies[i].transform.position);
			}
			else {
				//TRICK ! set it to a really high number so it wont compete with the others !
				betDistance[i] =  1000+ i;
			}
		}

		//Find the minimum betdistance (closest)
		min = betDistance[0];
		indexMin = 0;
		for (int i=0; i<allEnemies.Length; i++) {
			// Null slots are skipped. Strict > means a tie keeps the lower index.
			if(allEnemies[i] != null && min > betDistance[i]){
				min = betDistance[i];
				indexMin = i;
			}
		}

		//Set closest true , all the rest false
		for (int i =0; i<allEnemies.Length; i++) {
			// Each pass sets exactly one live enemy's turn and clears every other live one.
			if(allEnemies[i]!= null){
				if(i == indexMin){
					allEnemies[i].GetComponent<EnemyAttack>().myTurn=true;
				}else allEnemies[i].GetComponent<EnemyAttack>().myTurn=false;
			}
		}
	}
}
