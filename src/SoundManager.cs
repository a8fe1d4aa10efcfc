using UnityEngine;

/// <summary>
/// Plays the sword hit sound once each time PlayerHealthDeath raises ninjaHitSword.
/// </summary>
public class SoundManager : MonoBehaviour
{
		//Raised when the player is hit by a sword
		public static bool ninjaHitSword;
		//The sword hit sound
		public AudioClip swordHit;

		// Update is called once per frame
		void Update ()
		{
				if (ninjaHitSword) {
						ninjaHitSword = false;
						GetComponent<AudioSource> ().PlayOneShot (swordHit);
				}
		}
}
