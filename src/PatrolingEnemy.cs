using UnityEngine;

/// <summary>
/// Walks between random waypoints until the player comes near, then hands control to EnemyAttack.
/// </summary>
public class PatrolingEnemy : MonoBehaviour
{
		//Create a variable for the enemies position called myTransform
		private Transform myTransform;
		//Create an array called Target
		public Transform[] target;
		//Create a variable for how fast the enemy will move
		public float moveSpeed;
		//Create a variable for rotation speed
		public float rotationSpeed;
		//Create a variable for the factor the move speed is multiplied by
		public float runningSpeedFactor;
		//Create a boolean called patrolChange
		public bool patrolChange;
		//Create an interger variable for the current route, set to 0 at start
		public int routeDecision;
		//Get the patrol animation
		public AnimationClip PatrolAnimation;
		//Create a variable for the attackdistance
		public int attackStartDistance;

		private GameObject player;

		// Use this for initialization
		void Start ()
		{
				// Looked up once, so a Player-tagged object must exist when this starts.
				player = GameObject.FindGameObjectWithTag ("Player");

				patrolChange = true;
				myTransform = this.gameObject.transform;
				routeDecision = 0;

				// Distance check runs once per second after a 3 second delay, not every frame.
				InvokeRepeating ("AttackCheck", 3, 1);

				// Gravity is off, so movement comes only from the position writes in Update.
				gameObject.rigidbody.useGravity = false;
				rigidbody.constraints = RigidbodyConstraints.FreezePositionX;
				rigidbody.constraints |= RigidbodyConstraints.FreezePositionY;
				rigidbody.constraints |= RigidbodyConstraints.FreezePositionZ;
			}
		
		void Update ()
		{
				if (patrolChange) {
						//set our boolean patrolChange to false
						patrolChange = false;
						//set a local variable called randomRoute
						int randomRoute = Random.Range (0, target.Length);

						//if the routeDecision is not equal to the random route 
						if (routeDecision != randomRoute) {
								//Then routeDecision is set to random route
								routeDecision = randomRoute;
						} else {
								//otherwise we set our random route to randomRoute added with 1
								//Then for our routeDecision we take it modulo 
								//the target array length

								// Picks the next index when the random roll repeats the current
								// route. With 4 targets, current 3 and roll 3, this gives 0. A
								// single target always yields 0.
								routeDecision = (randomRoute + 1) % target.Length;
						}
				}

				//Play the patrol animation
				animation.Play (PatrolAnimation.name);

				//For my rotation 
				//It is slerping the rotation
				//From my transform rotation
				//Towards the position of the target at our route decision 
				//Seen from the current position
				//Rotation speed is multipled by Time.deltaTime
				//Which is the time in seconds since the last frame
				myTransform.rotation = Quaternion.Slerp (myTransform.rotation, 
			                                         Quaternion.LookRotation (
					target [routeDecision].position - myTransform.position), rotationSpeed * Time.deltaTime);

				//To get movement 
				//My transform.position = myTransform.position
				//Add forward is then multipled by move speed along with the running speed factor 
				//which is then multipled by Time.deltaTime
				myTransform.position += myTransform.forward * moveSpeed * runningSpeedFactor * Time.deltaTime;

				//Then we have to check the distance for the route using the vector3.distance
				//We are checking the vector3.distance 
				//It is comparing my transform.position with the target at the route decision's position
				//If it is less than 2 then patrolChange and route the target area
				if (Vector3.Distance(myTransform.position,target[routeDecision].position) < 2){
					// Getting within 2 units of the waypoint triggers a new pick on the next
					// frame.
					patrolChange = true;
				}

		}

		void AttackCheck(){
				// The player is gone once it dies or the level is cleared.
				if (player != null && Vector3.Distance (player.transform.position, gameObject.transform.position) < attackStartDistance) {
						gameObject.GetComponent<EnemyAttack>().enabled = true;
						// Disabling this script stops Update, so patrol movement and rotation
						// cease.
						enabled = false;
				}
		}
}
