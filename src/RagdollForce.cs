/*
 * Gives every rigidbody in the ragdoll hierarchy the same starting velocity once, when the ragdoll
 * starts.
 */
using UnityEngine;

public class RagdollForce : MonoBehaviour {
	public Vector3 startingVelocity = Vector3.zero; //initial velocity when activated
	
	
	// Use this for initialization
	void Start () {
		// GetComponentsInChildren also returns a rigidbody on this object itself.
		Rigidbody[] rigidbodies = gameObject.GetComponentsInChildren<Rigidbody>(); //get all rigidbodies in Ragdoll
		foreach(Rigidbody theRigidbody in rigidbodies){
		theRigidbody.velocity = startingVelocity; //apply the initial starting velocity 
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
