/*
 * Each frame, sets GameManager.GameOver once this object's EnemyDie health drops to zero or below.
 */
using UnityEngine;

public class Level3OtherEnemyCondition : MonoBehaviour {

		void Start () {
		
		}
		

		void Update () {
				if (gameObject.GetComponent<EnemyDie> ().enemyHealth <= 0) {
						GameManager.GameOver = true;
				}
		}
}
