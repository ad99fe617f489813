using UnityEngine;

public class ActivationCodeHitDown1 : MonoBehaviour {

	public GameObject cube;
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(FPSInputController.attack) {
			Debug.Log("Activated");
			cube.SetActive(true);
		} 
	}
}
