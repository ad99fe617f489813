/*
 * Tracks an enemy's health and pays cash into saved preferences on hits. When health runs out, it
 * swaps the enemy for a randomly chosen dead-body prefab and counts a kill. The three-argument
 * ApplyDamage also shrinks a head marker and pays nothing on the killing hit. Both overloads
 * ignore hits once hp is at or below zero, and both call Dead, which destroys this object.
 */
using UnityEngine;

public class StatusSniper : MonoBehaviour {
	public GameObject[] deadbody;
	public AudioClip[] hitsound;
	Vector3 velositydamage;
	public int hp=100;
	public GameObject prefab;
	bool produce = false;
	public AnimationClip soldierHit;
	public bool playingHitAnim = false;
	Transform headCube;
	public int bodyShotCash;
	public int headShotCash;
	public bool hitAnimationExists;
	public string headCubePath;
	private float headCubeXSize;
	private string headObjectPath = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head/headcube" ;
	
	private AS_ActionCamera actioncam;
	
	private AS_RagdollReplace ragdollReplace;
	
	void Start () {
		headCube = transform.Find(headCubePath);
		headCubeXSize = headCube.localScale.x;
	}

	void playHitAnimation () {
		if(hitAnimationExists) {
			playingHitAnim = true;
			transform.root.gameObject.animation.Play("soldierHitRight",PlayMode.StopSameLayer);
			Invoke("stopPlayingHitAnim", 0.5f);
		}
	}

	void stopPlayingHitAnim () {
		playingHitAnim = false;
	}

	/// <summary>
	/// With hp 100 and damage 40, three hits take hp to 60, 20 and then -20, which calls Dead.
	/// Every hit, including the last, adds bodyShotCash to both TotalCash and Cash.
	/// </summary>
	public void ApplyDamage(int damage, Vector3 velosity ){
		
		if(hp<=0){
			return;
		}
		
		hp -=damage;
		velositydamage = velosity;
		playHitAnimation();
		
	
		if(hp<=0){
			Dead(Random.Range(0, deadbody.Length));
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + bodyShotCash);
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + bodyShotCash);
		}
		else {
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + bodyShotCash);
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + bodyShotCash);
		}
	}

	public void ApplyDamage(int damage, Vector3 velosity, int deadIndex ){
		if(hp<=0){
			return;
		}
		
		// Each call narrows the head cube by a third of its starting width, so a width of 0.3
		// becomes 0.2, then 0.1, then 0.
		headCube.localScale -= new Vector3(headCubeXSize/3, 0, 0);
		playHitAnimation();

		hp -=damage;
		velositydamage = velosity;
		
			
		//if dead instantiate ragdoll version of the dead and remove the actual AI 
		if(hp>0){
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + bodyShotCash);
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + bodyShotCash);
		}
		else{
			Dead(Random.Range(0, deadbody.Length));
		}
	}
	
	public void Dead(int index){
		
		// With an empty deadbody array or an out-of-range index, Dead does nothing: this object
		// stays alive and no kill is counted.
		if(deadbody.Length>0 && index >=0 && index<deadbody.Length){
		GameObject newobj = (GameObject)Instantiate(deadbody[index], transform.position,transform.rotation);
			PlayerPrefs.SetInt("TotalKills", PlayerPrefs.GetInt("TotalKills") + 1);
		Destroy(newobj,4.0f);
		Destroy(gameObject);
		}
	}
	
	//COPYING AI TRANSFORMS TO THE RAGDOLL, this is important part that tells the ragdoll where to be at the exact position of the AI
	public void CopyTransformsRecurse(Transform src, GameObject dst )
	{
		
	    // Children are matched by name one level at a time, so only bones that have a same-named
	    // counterpart under the source are copied; the rest keep their pose.
	    dst.transform.position = src.position;
		dst.transform.rotation = src.rotation;
		
		if(actioncam){
		}
	    foreach(Transform child in dst.transform)
	    {
	        var curSrc = src.Find(child.name);
	        if (curSrc)
	        {
	            CopyTransformsRecurse(curSrc, child.gameObject);
	        }
	    }
	}
}
