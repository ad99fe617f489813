/*
 * Spawns a bullet at the muzzle and pushes it toward the object named Player, or toward
 * CameraShifter when no Player exists, adding a small random aim offset. On one of three outcomes
 * it also subtracts playerDamage from GamePlayScript.PlayerHealth, but only when the shot is aimed
 * at Player.
 */
using UnityEngine;

public class BulletFireScript : MonoBehaviour {

	public GameObject bullet;
	public GameObject bulletPosition;
	public int bulletSpeed;
	public float bulletLifeTime;
	private float bulletStartPosition;
	private bool causeDamage;	//IS IT AI OR PLAYER
	private GameObject cameraShifter;	//CAMERA FACE TO PLAYER
	private GameObject gamePlayManager;
	public int playerDamage;

	void Start () 
	{
		cameraShifter = GameObject.Find ("CameraShifter");
		gamePlayManager = GameObject.Find ("GamePlayManager");
	}
	
	void Update () 
	{
	}

	public void BulletFire(){
		//CREATE AND FIRE A BULLET
		var bullets = Instantiate (bullet, bulletPosition.transform.position, bulletPosition.transform.rotation) as GameObject;
		Vector3 forward;

		//WHETHER IT IS DIRECTED TO PLAYER
		if (GameObject.Find ("Player") != null) { 
			causeDamage = true;
			forward = GameObject.Find ("Player").transform.position - bullets.transform.position;
		} else {
			causeDamage = false;
			forward = cameraShifter.transform.position - bullets.transform.position;
		}
		//ADJUST THE DIRECTION
		switch (Random.Range (0, 3)) {
		case 0:
			forward.x = forward.x - 0.3f;
			break;
		case 1:
			forward.y = forward.y - 0.3f;
			break;
		case 2:
			forward.y = forward.y + 0.45f;
			if(causeDamage == true){ //PLAYER DAMAGED
				gamePlayManager.GetComponent<GamePlayScript>().PlayerHealth -= playerDamage;	
			}
			break;
		default:
			Debug.Log ("Oops");
			break;
		}
			//FIRE THE BULLET
			bullets.rigidbody.AddForce (forward * bulletSpeed);
			Destroy (bullets.gameObject, bulletLifeTime);
		}

}
