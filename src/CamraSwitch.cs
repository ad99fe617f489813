/*
 * Start and Update are empty, so this behaviour has no effect.
 */
using UnityEngine;

public class CamraSwitch : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
