/*
 * Once FPSInputController.attack is true, every frame enables the shooting AI
 * (MarineTroopHitDownToRun) and disables the patrol (Enemy) on this soldier.
 */
using UnityEngine;

public class RocketSoldierActive : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	public Enemy PatrolBehaviorVar;
	public MarineTroopHitDownToRun TestingAI_stand_var;
	// Update is called once per frame
	void Update ()
	{
	if(FPSInputController.attack)
		{
			Debug.Log("Activated");

			TestingAI_stand_var.enabled=true;
				PatrolBehaviorVar.enabled=false;
		}
	}
}
