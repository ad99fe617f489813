/*
 * Controls an enemy soldier that holds its position and fires at the player, and can switch
 * between cover and shooting. On each unpaused frame, Update resumes the animations, freezes X/Z
 * movement and rotation on the rigidbody, and either plays the cover clip or calls Attack; the
 * takeCover flag flips through delayed Invoke calls. Attack turns toward CameraShifter, fires
 * through BulletFireScript at most every 0.5 seconds, and raycasts from flamePos to the Player
 * object to pick a blood texture on HeadShotDisplay. While GamePlayScript.isPause is set, the
 * clips are frozen instead. The hit check needs PlayerForHealth, which is set by
 * instantiateEnemyFunction or in the Inspector.
 */
using UnityEngine;
using System.Collections;
using System;

public class MarineTroopHitDownToRun :  MonoBehaviour
{
 public enum Axis{X,Y,Z}
	public float attackDist;
	public float reloadDistance;
	/// <summary>
	/// Every unpaused path in Update sets this to 0 before calling Attack, so the forward step in
	/// Attack moves nothing; tempspeed keeps the starting value of 5.
	/// </summary>
	private float localSpeed = 5;
	public Transform player;
	public static float playerHealth = 1000;
	public AnimationClip ReloadAnim;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	public bool attack;
	public int zombieActivationDistance = 30;
	public Transform model;
	Transform _me;
	float tempspeed;
	bool isZombieHit;
	bool isZombieRun;
	public static bool isZombieHitPlayer;
	public bool isDrawBloodTexture;
	public static bool isEnemyHitDown;
	bool isEnemyReloadComplete;
	float time;
	float alpha;
    public GameObject flame;
	public Transform flamePos;
	/// <summary>
	/// Starts true, so a soldier with cover behavior hides first and shoots only after the first
	/// 3-second delay.
	/// </summary>
	private bool takeCover=true;
	public AnimationClip takeCoverAnim;
	public GameObject PlayerForHealth;
/// <summary>
/// Cleared after each shot and set back by fireAgain 0.5 seconds later, so BulletFire runs at most
/// twice a second.
/// </summary>
private bool fire=true;
	 private float damage=0.5f;
    public bool coverBehavior;
 private GamePlayScript gameManagerScript;
    public Axis bulletAxis;

	public void instantiateEnemyFunction()
	{
		PlayerForHealth = GameObject.Find("Player");
	}
	
    // Use this for initialization
    void Start()
    {
        // These lookups need objects named GamePlayManager (with a GamePlayScript) and
        // CameraShifter in the scene; otherwise Start throws a NullReferenceException.
        gameManagerScript = GameObject.Find("GamePlayManager").GetComponent<GamePlayScript>();
        player = GameObject.Find("CameraShifter").transform;
           tempspeed = localSpeed;
        if (!_me)
        {
            _me = transform;
        }
       
        model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
        model.animation.Stop(attackAnim.name);
        model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
        model.animation[idleAnim.name].wrapMode = WrapMode.Default;


    }
	
	
	/// <summary>
	/// Spawns the flame prefab at flamePos and destroys it after 0.09 seconds, for a brief flame
	/// effect.
	/// </summary>
	private void Spark() {
		GameObject flare = (GameObject)Instantiate(flame, flamePos.transform.position,flamePos.transform.rotation);
		Destroy(flare, 0.09f);

	}

	/// <summary>
	/// Sets the speed of the attack and cover clips to zero on model's Animation, which plays
	/// them. resumeAnimation sets both back to 1 only when the attack clip is at 0, so calling it
	/// every frame leaves running clips alone.
	/// </summary>
	private void pauseAnimation()
	{
		model.animation[attackAnim.name].speed=0;
		model.animation[takeCoverAnim.name].speed=0;
		
	}

	private void resumeAnimation()
	{
		if(model.animation[attackAnim.name].speed==0)
		{
			model.animation[attackAnim.name].speed=1;
			model.animation[takeCoverAnim.name].speed=1;
		}
	}
	
    // Update is called once per frame
    void Update()
    {
		if(!gameManagerScript.isPause)
		{
			resumeAnimation();
	       if(coverBehavior)
	       {
				// Invoke queues a new delayed call on every frame this branch runs, so the first
				// switch to attacking comes 3 seconds after cover starts.
				if(takeCover)
				{
					takeCoverAnimation();
					localSpeed = 0;
					// Freezing rotation and X/Z position leaves only vertical motion to physics,
					// so the soldier can fall but cannot be pushed or tipped.
					rigidbody.constraints =
                    RigidbodyConstraints.FreezeRotation |
                    RigidbodyConstraints.FreezePositionX |
                    RigidbodyConstraints.FreezePositionZ;
					Invoke("takeCoverFalse",3);
				}
				else
				{
			    	localSpeed = 0;                 
			        Attack();
					rigidbody.constraints =
                    RigidbodyConstraints.FreezeRotation |
                    RigidbodyConstraints.FreezePositionX |
                    RigidbodyConstraints.FreezePositionZ;
					Invoke("takeCoverTrue",3);				
				}

		   }
	       else
	       {
					localSpeed = 0;                 
			        Attack();
					rigidbody.constraints =
                    RigidbodyConstraints.FreezeRotation |
                    RigidbodyConstraints.FreezePositionX |
                    RigidbodyConstraints.FreezePositionZ;

	       }


}
       else
       {
			rigidbody.constraints =RigidbodyConstraints.FreezeRotation |
			                       RigidbodyConstraints.FreezePositionX |
			                       RigidbodyConstraints.FreezePositionZ;
			pauseAnimation();
       }

    }
	private void takeCoverAnimation()
	{
			model.animation.Play(takeCoverAnim.name,PlayMode.StopSameLayer);
	}
	
	private void takeCoverTrue()
	{
		takeCover=true;
	}
	
	private void takeCoverFalse()
	{
		takeCover=false;
	}
	/// <summary>
	/// Attack this instance.
	/// </summary>
	private void Attack()
	{
		            // Each frame turns a fraction deltaTime × 9 of the way toward the player,
		            // about 0.15 at 60 fps. The next line drops pitch and roll so the soldier
		            // stays upright.
		            _me.rotation = Quaternion.Slerp(_me.rotation,	Quaternion.LookRotation(player.position - _me.position),	Time.deltaTime 	* 9.0f);      
         	        _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);                   
                    Vector3 forward = _me.TransformDirection(0,0, localSpeed);
					rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
			
		                // Needs a StatusSniper on this object. While it reports a hit animation,
		                // the attack clip isn't restarted, so the hit reaction stays visible.
		                if(!gameObject.GetComponent<StatusSniper>().playingHitAnim)
			            	{
			              		model.animation.Play(attackAnim.name,PlayMode.StopSameLayer);
						}
				
                	    if(gameObject.GetComponent<BulletFireScript>()!=null && fire)
						{
							gameObject.GetComponent<BulletFireScript>().BulletFire();
							fire=false;
							Invoke("fireAgain",0.5f);
						}

			            isZombieRun = false;
		
		// The hit check runs only while the attack clip plays and the Player object is assigned
		// and active.
		if(model.animation.IsPlaying(attackAnim.name) && PlayerForHealth!=null && PlayerForHealth.activeInHierarchy)
		{
			Vector3 direction = PlayerForHealth.transform.position - flamePos.position;
			RaycastHit hit;
			// The integer overload of Range excludes its upper bound, so num is 0 to 4 and the num
			// == 0 test below is a 1-in-5 chance.
			int num=UnityEngine.Random.Range(0,5);
	        if(Physics.Raycast(flamePos.position,direction,out hit))
	        {
	            if(hit.collider.tag == "Player" || hit.collider.tag == "MainCamera")
	            {
     	            // Takes the chosen coordinate of the muzzle in FPSCamera's local space, adds 3
     	            // and compares the result with ±7. For example, x = 5 gives 8 > 7, texture 0;
     	            // x = -11 gives -8 < -7, texture 1; x = 0 gives 3, texture 2.
     	            switch(bulletAxis)
					{
						case Axis.X:
							if(GameObject.Find("FPSCamera").transform.InverseTransformPoint(flamePos.position).x + 3>7)
							{
	                    		GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().bloodTexture(0);
							}
							else
								if(GameObject.Find("FPSCamera").transform.InverseTransformPoint(flamePos.position).x + 3<-7)
								{
	                    			GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().bloodTexture(1);
								}
								else
								{
									GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().bloodTexture(2);
								}

					break;

						case Axis.Y:
							
							if(GameObject.Find("FPSCamera").transform.InverseTransformPoint(flamePos.position).y + 3>7)
							{     

	                    		GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().bloodTexture(0);
							}
							else
								if(GameObject.Find("FPSCamera").transform.InverseTransformPoint(flamePos.position).y + 3<-7)
								{
	                    			GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().bloodTexture(1);
								}
								else
								{
									GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().bloodTexture(2);
								}
							Debug.Log(GameObject.Find("FPSCamera").transform.InverseTransformPoint(flamePos.position).y);
					    break;
				
						case Axis.Z:
							if(GameObject.Find("FPSCamera").transform.InverseTransformPoint(flamePos.position).z + 3>7)
							{
	                    		GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().bloodTexture(0);
							}
							else
								if(GameObject.Find("FPSCamera").transform.InverseTransformPoint(flamePos.position).z + 3<-7)
								{
	                    			GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().bloodTexture(1);
								}
								else
								{
									GameObject.Find("GUIManager").GetComponent<HeadShotDisplay>().bloodTexture(2);
								}
							Debug.Log(GameObject.Find("FPSCamera").transform.InverseTransformPoint(flamePos.position).z);

							break;
						default:
							Debug.Log("An error");
							break;
						}
	                
	            }
	            // This roll runs when the ray hits the player. On success it sets
	            // isZombieHitPlayer, a static shared by every soldier, and draws the shot and its
	            // reflection as debug lines.
	            if(num==0 && (hit.collider.tag == "Player" || hit.collider.tag == "MainCamera"))
	            {
						   isZombieHitPlayer = true;
	                    
						   Vector3 incomingVec = hit.point - transform.position;
						   Vector3 reflectVec = Vector3.Reflect(incomingVec,hit.normal);
						   Debug.DrawLine (transform.position, hit.point, Color.red);
						   Debug.DrawRay(hit.point,reflectVec,Color.green);
						   if(!isZombieHit)
						   {
							   	isZombieHit = true;
						   }
				}
		
	        }
			
		}

    }
	
	void fireAgain()
	{
		fire=true;
	}
    /// <summary>
    /// Coroutine that waits 0.6 seconds, cross-fades to the attack clip on this object's Animation,
    /// shows the flame through Spark 0.09 seconds later, then waits out the clip's length.
    /// </summary>
    IEnumerator AttackAnimation()
    {

        yield return new WaitForSeconds(0.6f);

        animation.CrossFade(attackAnim.name);

        Invoke("Spark", 0.09f);

        yield return new WaitForSeconds(animation[attackAnim.name].length);



    }

	

}
