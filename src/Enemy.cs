/*
 * Makes the enemy run toward a random point on the ground plane, turning smoothly toward it and
 * picking a new point after a random number of frames.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	public Transform Myself;
	public float Speed = 3; //скорость передвижения
	public AudioClip[] footstepSound;
	public Vector3 targetPosition;
	public int timethink;

	// Use this for initialization
	void Start () {
		Myself.animation.CrossFade("Run",0.3f);
	}
	
	// Update is called once per frame
	void Update () {
			Myself.animation.CrossFade("Run",0.3f);
		if(timethink<=0)
			{
				targetPosition = new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
				// This counts frames, not seconds. Integer Random.Range excludes the upper bound,
				// so each target lasts 100 to 499 frames before a new one is chosen.
				timethink = Random.Range(100,500);
			}
		else 
			timethink--;
		// Matching heights keeps the look direction level, so the enemy only turns about the
		// vertical axis.
		targetPosition.y = transform.position.y;
		Quaternion rotation = Quaternion.LookRotation((targetPosition-transform.position).normalized);
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*5);
		transform.position = Vector3.MoveTowards(transform.position, targetPosition , Time.deltaTime * Speed);
	}

}
