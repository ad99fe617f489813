/*
 * Removes every Rigidbody constraint once FPSInputController.attack becomes true.
 */
using UnityEngine;

public class UnfreezeYPosition : MonoBehaviour
{
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
		if (FPSInputController.attack) {
			gameObject.rigidbody.constraints = RigidbodyConstraints.None;
		}

	}
}
