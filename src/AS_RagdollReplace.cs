/*
 * Holds an object to look at; at start it defaults to the root of this object's hierarchy when
 * none is assigned.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour {
	public GameObject LootAtObject;
	// Use this for initialization
	void Start () {
		if(LootAtObject == null){
			LootAtObject = transform.root.gameObject;	
		}
	}
}
