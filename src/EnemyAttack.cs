using UnityEngine;

/// <summary>
/// Turns the enemy toward the player, closes in and attacks while this enemy may fight.
/// </summary>
public class EnemyAttack : MonoBehaviour
{
		//True from the level's load until the objective screen has gone; no enemy fights while it is
		public static bool startWelcome;
		//Handed out by MultipleFightManager to the closest enemy
		public bool myTurn;
		//Handed out by MultipleSequenced when this enemy's turn in the row comes
		public bool startFight;
		//Create a variable for how fast the enemy will move
		public float moveSpeed;
		//Create a variable for rotation speed
		public float rotationSpeed;
		//Create a variable for the distance at which the enemy stops and attacks
		public float attackDistance;
		//Get the attack animation
		public AnimationClip attackAnimation;

		private Transform myTransform;

		private GameObject player;

		void Awake ()
		{
				// Statics keep their values across a scene load and GameManager.Start does not set
				// this back, so each level's enemies set it; Awake runs while disabled too.
				startWelcome = true;
		}

		// Use this for initialization
		void Start ()
		{
				player = GameObject.FindGameObjectWithTag ("Player");
				myTransform = this.gameObject.transform;
		}

		void Update ()
		{
				if (startWelcome || !myTurn || !startFight || GameManager.GameOver || GameManager.LevelCleared) {
						return;
				}

				//Turn toward the player as PatrolingEnemy turns toward its waypoint
				myTransform.rotation = Quaternion.Slerp (myTransform.rotation,
			                                         Quaternion.LookRotation (
					player.transform.position - myTransform.position), rotationSpeed * Time.deltaTime);

				//Close in while farther than the attack distance, else attack; the sword's contact
				//with the player is what PlayerHealthDeath counts
				if (Vector3.Distance (myTransform.position, player.transform.position) > attackDistance) {
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
				} else {
						animation.Play (attackAnimation.name);
				}
		}
}
