using UnityEngine;

/// <summary>
/// Clears the level about one second after every object in enemies has been destroyed; an empty
/// array counts as all dead right away.
/// </summary>
public class LevelCondition : MonoBehaviour {

		public GameObject[] enemies;

		bool allDead;


		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
				allDead = true;
				for(int i = 0; i < enemies.Length; i++)
				{
						if(enemies[i]!= null)
						{
								allDead = false;
						}
				}
				if (!allDead) {
						return;
				}
			
				// This runs again every frame once all are dead, scheduling several Cleared calls
				// that each set the same flag.
				Invoke ("Cleared", 1);
		}


		void Cleared()
		{
				GameManager.LevelCleared = true;
		}





}
