/*
 * Runs a level in two phases. A repeating check waits until every listed enemy object is gone,
 * then spawns one boss per spawn point and shows a boss-entry camera for three seconds. A second
 * repeating check then marks the level clear once every spawned boss has been destroyed. The
 * spawn-point, attack-position and boss arrays are matched by index.
 */
using UnityEngine;

public class EnemyActivationScriptLevelOne : MonoBehaviour {
	public GameObject[] levelEnemies;
	public GameObject playerTransform;
	public Transform[] enemyInstTransforms;
	
	public Transform[] enemyAttackPositions;
	
	bool activatedOnce;
	
	public GameObject prefab ;
	
	public bool[] takeCoverBehavior;
	
	
	
	bool skipBossArrival;
	
	bool allEnemiesDead;
	
	public Camera bossEntryCamera;
	public Camera mainPlayerCamera;
	public Camera gunViewCamera;
	
	public GameObject actionCamera;
	
	bool allBossesDead;
	
	GameObject[] LevelBosses;
	
	
	
	// Use this for initialization
	void Start () {
		InvokeRepeating("bossArrivalCheck",5.0f, 2.5f);
		
		Time.timeScale = 1.0f;
		// One slot per spawn point, filled by index in instantiateEnemies.
		LevelBosses = new GameObject[enemyInstTransforms.Length];
		
	}
	
	// Update is called once per frame
	void Update () {
		
	
	}
	
	void bossArrivalCheck(){
		
		if(skipBossArrival)
			return;
			
		
		// A destroyed object compares equal to null, so the flag stays true only when every slot
		// is empty; an empty array spawns bosses on the first check.
		allEnemiesDead = true;
		for(int i = 0; i < levelEnemies.Length; i++){
		
					
			if(levelEnemies[i] != null){
			
				allEnemiesDead = false;
			}
		}
		
		if(allEnemiesDead){
			instantiateEnemies();
			// The repeating invoke keeps firing, so this flag stops the bosses from spawning a
			// second time.
			skipBossArrival = true;
		}
		
		
	}
	
	void instantiateEnemies(){
	
		for(int i = 0; i < enemyInstTransforms.Length; i++){
		
		
			LevelBosses[i] = Instantiate(prefab, enemyInstTransforms[i].transform.position, enemyInstTransforms[i].transform.rotation) as GameObject;
			// enemyAttackPositions must have at least as many entries as enemyInstTransforms, or
			// this index runs past its end.
			LevelBosses[i].GetComponent<ActivationCodeHitDown>().destinationPoint = enemyAttackPositions[i];
			LevelBosses[i].GetComponent<ActivationCodeHitDown>().activate = true;
		
		}
		bossEntry();
		Invoke("normalCamera", 3.0f);
		
		InvokeRepeating("LevelClearCheck", 5.0f, 2.5f);
		
		
	}
	
	void LevelClearCheck(){
		
		
		allBossesDead = true;
		
		for(int i = 0; i < enemyInstTransforms.Length; i++){
		
		
		if(LevelBosses[i] != null){
		
				allBossesDead = false;
			}
		
		}
		
		
		if(allBossesDead){
			
			// Waits three seconds after the last boss is gone before setting the manager's flags.
			Invoke("nextLevelLoad", 3.0f);
			
		}
		
		
	}
	
	void nextLevelLoad(){
		
		
		
		// Looks up the manager by object name and sets both its level-clear and pause flags.
		GameObject.Find("GamePlayManager").GetComponent<GamePlayScript>().isLevelClear = true;
		GameObject.Find("GamePlayManager").GetComponent<GamePlayScript>().isPause = true;
		
		
		
	
	}
	
	void bossEntry(){
		
		mainPlayerCamera.enabled = false;
		gunViewCamera.enabled = false;
		
		bossEntryCamera.enabled = true;
		
	}
	void normalCamera(){
		
		mainPlayerCamera.enabled = true;
		gunViewCamera.enabled = true;
		
		bossEntryCamera.enabled = false;
		
		actionCamera.SetActive(true);
      
    		enabled = false;
		
		
	}
	
}
