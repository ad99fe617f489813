/*
 * Sends a unit running to a destination once triggered, then hands it to another AI component. The
 * trigger is the player's attack input, or the activate flag when manuallyActivated is set. While
 * running, the unit disables its patrol script, unfreezes its rigidbody, faces the destination and
 * moves each frame. Within 0.3 units of the destination it enables the standing AI and disables
 * itself. While the game is paused, it freezes the rigidbody and halts the run animation instead.
 */
using UnityEngine;

public class ActivationCodeHitDown : MonoBehaviour {

	public Enemy PatrolBehaviorVar;
	
	public MarineTroopHitDownToRun TestingAI_stand_var;
	
	public Transform destinationPoint;
	
	public float patrolWalkSpeed;
	
	public AnimationClip runAnim;
	public bool manuallyActivated;
	
	/// <summary>
	/// Read only when manuallyActivated is true; it is hidden in the inspector, so it has to be set
	/// from code.
	/// </summary>
	[HideInInspector] public bool activate;
	
	GamePlayScript gameManagerScript;
	
	Vector3 GetCurrentDestination() {
		return destinationPoint.position;
	}
	
	// Use this for initialization
	void Start () {
		gameManagerScript = GameObject.Find("GamePlayManager").GetComponent<GamePlayScript>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!gameManagerScript.isPause){
				
		if((FPSInputController.attack && !manuallyActivated) || (manuallyActivated && activate)){
			resumeAnimation();
			if(PatrolBehaviorVar != null){
				PatrolBehaviorVar.enabled = false;	
			}
			gameObject.rigidbody.constraints = RigidbodyConstraints.None;
			animation.CrossFade(runAnim.name, 0.2f, PlayMode.StopAll);
			Vector3 destination = GetCurrentDestination();
			// Facing the destination first means a Translate along local forward moves straight
			// toward it; multiplying by deltaTime makes patrolWalkSpeed a per-second speed.
			transform.forward = destination - transform.position;
			transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);
			if((GetCurrentDestination() - transform.position).magnitude < 0.3f){
					TestingAI_stand_var.enabled = true;
				if(manuallyActivated){
		  			TestingAI_stand_var.instantiateEnemyFunction();
				}
				this.enabled = false;
			}		
		}
				
		}
		else{
					gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					pauseAnimation();

		}
	}
	
	void pauseAnimation(){
		animation[runAnim.name].speed = 0;
	}
	
	void resumeAnimation(){
		// Restores the speed only when pauseAnimation zeroed it, so any other speed is left alone.
		if(animation[runAnim.name].speed == 0){
					animation[runAnim.name].speed = 1;
			}
	}
}
