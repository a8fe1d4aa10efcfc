using UnityEngine;

/// <summary>
/// Tracks player health from collisions and swaps the player for a celebration or ragdoll object.
/// </summary>
public class PlayerHealthDeath : MonoBehaviour
{
    //Make an integer variable for playerHealth stating no value
    [HideInInspector]
    public int playerHealth;
    //The game object ragdoll
    public GameObject ragdoll;
    //The game object celebration ninja
    public GameObject celebrateNin;
    //Get the game object blood
    public GameObject blood;
    //Create a blood point for the blood (the transform of the blood position when attacked)
    public Transform bloodPoint;
    //An integer variable for playerDamage
    public int playerDamage;

     // Use this for initialization
    void Start()
    {
        //What playerHealth is equal to
        playerHealth = 1000;
    }

     // Update is called once per frame
    void Update()
    {
        //If the level is cleared instantiate a celebrating ninja and delete the old one
		if (GameManager.LevelCleared == true) {
			// Clearing the level is checked first, so it wins over death in the same frame.
			Instantiate (celebrateNin, transform.position, transform.rotation);
			Destroy (gameObject);
		} 
        else
            //if player health is less than or equal to 0 instantiate a ragdoll and destroy the old one
            if (playerHealth <= 0)
            {
                // Using <= covers overshoot. Example: 1000 health and 300 damage reaches -200 on
                // the fourth hit.
                Instantiate(ragdoll, transform.position, transform.rotation);
                // Destroy takes effect at the end of the frame, so GameOver is still set during
                // this frame.
                Destroy(gameObject);
                //Set Game Over to true
                GameManager.GameOver = true;
            }
    }

    /// <summary>
    /// Every qualifying contact subtracts damage, and nothing limits how often that happens.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        //If the other collider tag is equal to Enemy or if the collider name is equal to sword
        if (other.collider.tag == "Enemy" || other.collider.name == "sword")
        {
            //Player health is equal to player health minus the amount of player damage
            playerHealth -= playerDamage;
            //Ninja hit sword sould is set to true
            SoundManager.ninjaHitSword = true;
            //Make a game object called blood and instantiate it
            GameObject blood1 = Instantiate(blood, bloodPoint.position, bloodPoint.rotation) as GameObject;
            //destroy blood after 1 second
            Destroy(blood1, 1.0f);
            Debug.Log("Sword Enemy");
        }
    }
}
