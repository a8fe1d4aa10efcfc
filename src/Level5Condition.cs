/*
 * Checks each second, starting after two, and marks the level cleared once Boss is destroyed.
 */
using UnityEngine;

public class Level5Condition : MonoBehaviour {

		public GameObject Boss;
		void Start () {
				InvokeRepeating ("GameEnd", 2, 1);

		}
		

		void Update () {
		
		}
		void GameEnd()
		{

				if (Boss == null) {
						GameManager.LevelCleared = true;
				}
		
		}
}
