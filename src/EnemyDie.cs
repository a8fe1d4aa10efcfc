using UnityEngine;

/// <summary>
/// Tracks the enemy's health from the player's hits and swaps the enemy for a ragdoll, counting the kill.
/// </summary>
public class EnemyDie : MonoBehaviour
{
		//The enemy's health, set in the scene
		public int enemyHealth;
		//An integer variable for the damage a hit by the player does
		public int enemyDamage;
		//The game object ragdoll
		public GameObject ragdoll;

		// Update is called once per frame
		void Update ()
		{
				//if enemy health is less than or equal to 0 instantiate a ragdoll and destroy the old one
				if (enemyHealth <= 0) {
						Instantiate (ragdoll, transform.position, transform.rotation);
						//Kills is read by LeaderboardAchievement
						PlayerPrefs.SetInt ("Kills", PlayerPrefs.GetInt ("Kills") + 1);
						// Destroy takes effect at the end of the frame, so the health is still seen
						// at 0 during this frame.
						Destroy (gameObject);
				}
		}

		void OnCollisionEnter (Collision other)
		{
				//If the other collider tag is equal to Player
				if (other.collider.tag == "Player") {
						enemyHealth -= enemyDamage;
				}
		}
}
