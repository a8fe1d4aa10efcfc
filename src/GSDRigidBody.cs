/*
 * Removes this object's Rigidbody, if it has one, as soon as the component wakes.
 */
using UnityEngine;

public class GSDRigidBody : MonoBehaviour 
{
	Rigidbody RB;
	public float MinCollVelocity = 2;


	void Awake ()
	{
		RB = transform.GetComponent<Rigidbody>();
		if(RB != null){
            DestroyImmediate(RB);
		}
    }
}
