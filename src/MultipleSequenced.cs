/*
 * Starts the first enemy's fight, then every two seconds starts each enemy whose predecessor in
 * the array is gone.
 */
using UnityEngine;

public class MultipleSequenced : MonoBehaviour {
	public GameObject[] enemyAll;

	void Start () {
		enemyAll [0].GetComponent<EnemyAttack> ().startFight = true;
		InvokeRepeating ("update", 3, 2);
	}

	private void update(){
		for (int i=0; i<enemyAll.Length; i++) {
			if(enemyAll[i] == null && i+1 < enemyAll.Length && enemyAll[i+1] != null){
				enemyAll[i+1].GetComponent<EnemyAttack>().startFight = true;
			}
		}
	}
}
