// The host's part of the game: it builds scene 0 (the menu) and the level scene for levels 1 to
// 15 in code, as Unity would load them, with blank placeholder textures, silent clips, and GUI
// styles named for what they are. No game logic lives here.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Program sets Engine.LoadScene to this method, so each scene load lands here. Level 0 builds
	/// the menu, and any other value, even one outside 1 to 15, builds the same level scene.
	/// </summary>
	public static void Load(int level)
	{
		if (level == 0) Menu();
		else Level();
	}

	// An object at a place, under a parent if one is given.
	public static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
	{
		// The tag goes on in the initializer, so it is set before the object is parented or
		// placed; "Untagged" is used when the caller gives none.
		GameObject g = new GameObject(name) { tag = tag };
		// Parenting comes before the position is set, so the position given is read relative to
		// the parent, such as a soldier's body 0.75 above the soldier.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = position;
		return g;
	}

	/// <summary>
	/// Returns the collider rather than the object, so callers chain .gameObject to reach the
	/// object; center defaults to the zero vector.
	/// </summary>
	public static Collider Box(GameObject g, Vector3 size, Vector3 center = default)
	{
		Collider c = g.AddComponent<Collider>();
		c.size = size;
		c.center = center;
		return c;
	}

	/// <summary>
	/// A placeholder of 64 by 64 unless a size is given; only the name tells placeholders apart.
	/// </summary>
	public static Texture Tex(string name, int width = 64, int height = 64) { return new Texture { name = name, width = width, height = height }; }

	public static GUISkin Skin(params string[] styles)
	{
		// Makes one style per name, in argument order, so a style's index in customStyles is its
		// position in the call. In the menu skin "play" is 0, "settings" 4 and the first empty
		// name 5, and empty names still take an index.
		return new GUISkin { customStyles = Array.ConvertAll(styles, s => new GUIStyle { name = s }) };
	}

	// Gives every empty texture, clip and audio field of a component a placeholder named after it.
	public static T Fill<T>(T component) where T : Component
	{
		// Looks only at public instance fields of the static type T, and only at fields still
		// null. A field is matched only if its type is exactly Texture, AudioClip or
		// AnimationClip, so arrays such as Texture[] are left alone. A null Texture field named X
		// gets Tex("X"), 64 by 64.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.GetValue(component) == null)
			{
				if (f.FieldType == typeof(Texture)) f.SetValue(component, Tex(f.Name));
				if (f.FieldType == typeof(AudioClip)) f.SetValue(component, new AudioClip { name = f.Name });
				if (f.FieldType == typeof(AnimationClip)) f.SetValue(component, new AnimationClip { name = f.Name });
			}
		return component;
	}

	/// <summary>
	/// Fill runs right after AddComponent, so any field the caller sets afterwards replaces the
	/// placeholder. For example, GamePlayScript's PauseBackground first gets a 64 by 64 placeholder
	/// and then the 800 by 400 texture set in Level.
	/// </summary>
	public static T Add<T>(GameObject g) where T : Component, new() { return Fill(g.AddComponent<T>()); }

	public static void Menu()
	{
		GameObject menu = Make("MenuManager", Vector3.zero);
		MenuManager m = Add<MenuManager>(menu);
		m.music = menu.AddComponent<AudioSource>();
		m.guiSkin = Skin("play", "store", "more games", "share", "settings", "", "locked level", "cleared level", "", "add energy",
			"exit yes", "exit no", "close store", "back", "buy energy", "close", "amount", "on", "off", "low", "medium", "high",
			"next", "open level", "close briefing", "play anyway", "ammo store");
		m.storeguiSkin = Skin("ammo 30", "ammo 60", "ammo 100", "ammo 120", "ammo 150", "ammo 200", "health 1", "health 2",
			"health 5", "health 10", "health 15", "health 20", "gold 1", "gold 5", "gold 10", "offer");
		// The array has fifteen entries: index i holds "mission i+1", so missions[0] is "mission
		// 1".
		m.missions = new Texture[15];
		for (int i = 0; i < 15; i++) m.missions[i] = Tex("mission " + (i + 1));
		m.healthbuyvalue = new[] { 1, 2, 4, 8, 12, 15 };
		m.ammobuyvalue = new[] { 1, 2, 3, 4, 5, 6 };
		InitializeSDK sdk = Make("SDK", Vector3.zero).AddComponent<InitializeSDK>();
		sdk.HeyzapID = "heyzap-publisher";
		sdk.AdmobInter = "admob-interstitial";
		sdk.AdmobBanner = "admob-banner";
		sdk.UnityID = "unity-game";
		AdCallerScript ads = Make("AdCaller", Vector3.zero).AddComponent<AdCallerScript>();
		ads.launchAd = true;
		ads.displayBanner = true;
	}

	/// <summary>
	/// Order matters, since Soldier picks clips by index: 1 "run" is the run clip, 2 to 6 are move,
	/// attack, idle, takeCover and reload. Entries 0 and 7 are only added to the Animation.
	/// </summary>
	static AnimationClip[] SoldierClips()
	{
		return Array.ConvertAll(new[] { "Run", "run", "move", "attack", "idle", "takeCover", "reload", "soldierHitRight" },
			n => new AnimationClip { name = n });
	}

	// A soldier facing the player: body (tag Enemy) and head (tag head) colliders with Hit_Body,
	// the head marker at the end of the bone path, the muzzle, and the AI that the first attack
	// starts.
	public static GameObject Soldier(string name, Vector3 position, Vector3 runTo, bool patrol, GameObject deadBody, GameObject bullet)
	{
		GameObject s = Make(name, position);
		// Faces the soldier toward the origin, where the player stands, with the height dropped so
		// the soldier stays upright. Soldier1 at (0, 0, 40) looks along (0, 0, -40).
		s.transform.rotation = Quaternion.LookRotation(new Vector3(-position.x, 0, -position.z));
		Animation animation = s.AddComponent<Animation>();
		AnimationClip[] clips = SoldierClips();
		foreach (AnimationClip clip in clips) animation.AddClip(clip, clip.name);
		s.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		// Body and head are separate children, each with its own collider and Hit_Body, told apart
		// by the tags Enemy and head. The body box is 1.3 high and centered 0.75 up, and the head
		// sits above it at 1.6.
		Box(Make("Body", new Vector3(0, 0.75f, 0), s, "Enemy"), new Vector3(0.8f, 1.3f, 0.6f)).gameObject.AddComponent<Hit_Body>();
		Box(Make("Head", new Vector3(0, 1.6f, 0), s, "head"), new Vector3(0.35f, 0.35f, 0.35f)).gameObject.AddComponent<Hit_Body>();
		GameObject bone = s;
		// Each part is made under the one before, so bone ends as headCube at the bottom of the
		// chain. The path string must stay the same as headCubePath below.
		foreach (string part in "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head/headCube".Split('/'))
			bone = Make(part, Vector3.zero, bone);
		// The head marker is scaled down and its renderer switched off, so it exists in the
		// hierarchy but is never drawn.
		bone.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		bone.AddComponent<Renderer>().enabled = false;
		// The muzzle sits forward of the body at shoulder height and serves as both the AI's
		// flamePos and the point bullets leave from.
		GameObject muzzle = Make("Muzzle", new Vector3(0.3f, 1.4f, 0.6f), s);

		// Add fills StatusSniper's null texture and clip fields with placeholders before the
		// values below are set.
		StatusSniper status = Add<StatusSniper>(s);
		status.deadbody = new[] { deadBody };
		status.headCubePath = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head/headCube";
		status.hitAnimationExists = true;
		status.bodyShotCash = 10;
		status.headShotCash = 50;
		MarineTroopHitDownToRun ai = s.AddComponent<MarineTroopHitDownToRun>();
		ai.enabled = false;
		ai.model = s.transform;
		ai.flamePos = muzzle.transform;
		ai.moveAnim = clips[2];
		ai.attackAnim = clips[3];
		ai.idleAnim = clips[4];
		ai.takeCoverAnim = clips[5];
		ai.ReloadAnim = clips[6];
		// Only a name ending in "3" turns on cover behavior: of the soldiers built in Level,
		// Soldier3 gets it, while Soldier1, Soldier2 and Boss do not.
		ai.coverBehavior = name.EndsWith("3");
		BulletFireScript fire = s.AddComponent<BulletFireScript>();
		fire.bullet = bullet;
		fire.bulletPosition = muzzle;
		fire.bulletSpeed = 100;
		fire.bulletLifeTime = 2;
		fire.playerDamage = 25;
		ActivationCodeHitDown activation = s.AddComponent<ActivationCodeHitDown>();
		activation.TestingAI_stand_var = ai;
		// The cover point is its own root object, named for example "Soldier2 Cover", so runTo is
		// a world position rather than one relative to the soldier.
		activation.destinationPoint = Make(name + " Cover", runTo).transform;
		activation.patrolWalkSpeed = 4;
		activation.runAnim = clips[1];
		// Only soldiers built with patrol true get an Enemy wanderer linked to their activation.
		// In Level that is Soldier2 and Soldier3.
		if (patrol)
		{
			Enemy wander = s.AddComponent<Enemy>();
			wander.Myself = s.transform;
			activation.PatrolBehaviorVar = wander;
		}
		return s;
	}

	/// <summary>
	/// Hands g to Engine.Prefab and returns the same object, so a Make call can be wrapped inline.
	/// </summary>
	static GameObject Prefab(GameObject g)
	{
		Engine.Prefab(g);
		return g;
	}

	/// <summary>
	/// Every level number builds this same scene; only the level index differs between loads.
	/// </summary>
	public static GamePlayScript Level()
	{
		// A box 1 high centered at -0.5 has its top face at y 0, which is the ground. The Terrain
		// tag is what AS_ActionPreset.TerrainFloor checks when its raycast hits.
		Box(Make("Terrain", Vector3.zero, null, "Terrain"), new Vector3(1000, 1, 1000), new Vector3(0, -0.5f, 0));

		GameObject player = Make("Player", new Vector3(0, 1, 0), null, "Player");
		// The player object sits at y 1 with a box 2 high, so it spans y 0 to 2 and stands on the
		// terrain.
		Box(player, new Vector3(1, 2, 1));
		GameObject fpsCamera = Make("FPSCamera", new Vector3(0, 0.6f, 0), player, "MainCamera");
		Camera view = fpsCamera.AddComponent<Camera>();
		// Both controllers sit on the player, because FPSInputController finds FPSController on
		// its own object with GetComponent. FPSController turns the player for yaw and this child
		// camera for pitch.
		player.AddComponent<FPSController>().cameraTransform = fpsCamera.transform;
		player.AddComponent<FPSInputController>();
		// This is the template that Gun.Fire instantiates from NormalCamera. AS_Bullet gives it
		// its own flight, so it has no collider or rigidbody.
		GameObject bullet = Prefab(Make("Bullet", Vector3.zero));
		bullet.AddComponent<AS_Bullet>();
		Gun[] guns = new Gun[3];
		for (int i = 0; i < guns.Length; i++)
		{
			// All three guns share one spot in front of the player, and GunHanddle keeps only one
			// active. ClipSize grows by two per gun: 5, 7 and 9.
			guns[i] = Make("Gun" + (i + 1), new Vector3(0.2f, 0.4f, 0.5f), player).AddComponent<Gun>();
			guns[i].NormalCamera = view;
			guns[i].Bullet = bullet;
			guns[i].ClipSize = 5 + 2 * i;
		}
		player.AddComponent<GunHanddle>().Guns = guns;
		GameObject shifter = Make("CameraShifter", new Vector3(0, 0.6f, 0), player);
		Add<HeadShot>(shifter);
		shifter.AddComponent<AudioSource>();
		GameObject gunCamera = Make("GunCamera", new Vector3(0, 0.6f, 0), player);
		gunCamera.AddComponent<Camera>();

		GameObject patrolCamera = Make("PatrolCamera", new Vector3(0, 20, -20), null, "MainCamera");
		patrolCamera.AddComponent<Camera>();
		// The patrol camera sits high behind the player and looks toward (0, 0, 40), where
		// Soldier1 stands.
		patrolCamera.transform.LookAt(new Vector3(0, 0, 40));
		CameraStatus cameras = Make("CameraManager", Vector3.zero).AddComponent<CameraStatus>();
		cameras.patrolingCamera = patrolCamera;
		cameras.mainCamra = fpsCamera;
		cameras.gunViewCamra = gunCamera;
		cameras.gun = guns[0].gameObject;

		GameObject actionCamera = Make("ActionCamera", Vector3.zero);
		actionCamera.AddComponent<Camera>();
		AS_ActionCamera action = actionCamera.AddComponent<AS_ActionCamera>();
		// AS_ActionCamera.NextPreset draws from these four at random for each bullet. Each preset
		// finds the camera with FindObjectOfType when it wakes, and it needs the Camera added
		// above, which AS_ActionCamera takes with GetComponent.
		action.ActionPresets = new AS_ActionPreset[] { actionCamera.AddComponent<AP_BulletFollowPreset>(), actionCamera.AddComponent<AP_FastHit>(),
			actionCamera.AddComponent<AP_HitSlowPreset>(), actionCamera.AddComponent<AP_SlowHitPreset>() };
		GameObject bossCamera = Make("BossCamera", new Vector3(0, 5, 30), null, "MainCamera");
		// The boss camera starts disabled and is handed below to the wave as bossEntryCamera.
		bossCamera.AddComponent<Camera>().enabled = false;

		GameObject gui = Make("GUIManager", Vector3.zero);
		HeadShotDisplay display = gui.AddComponent<HeadShotDisplay>();
		// The texture order is fixed: headshot and body shot at 256 by 128, then the front, left
		// and right blood textures at the default 64 by 64.
		display.texArray = new[] { Tex("headshot", 256, 128), Tex("body shot", 256, 128), Tex("blood front"), Tex("blood left"), Tex("blood right") };
		display.textureWidthMultiplier = display.bloodWidthMultiplier = 0.001f;
		display.textureHeightMultiplier = display.bloodHeightMultiplier = 0.0017f;
		gui.AddComponent<FollowEnemy>().tex = Tex("marker");
		gui.AddComponent<CaptureScreenShots>();

		// The explosion carries a Smoke child, which DetachChildrenAndDestroy has something to
		// detach. It is then registered as a prefab for the rocket below.
		GameObject explosion = Make("Explosion", Vector3.zero);
		explosion.AddComponent<DetachChildrenAndDestroy>();
		Make("Smoke", Vector3.zero, explosion);
		Prefab(explosion);
		// Every soldier's BulletFireScript fires this one template. It has a small collider and a
		// rigidbody, and its EnemyRocketBullet points back at its own transform.
		GameObject soldierBullet = Prefab(Make("SoldierBullet", Vector3.zero));
		Box(soldierBullet, new Vector3(0.1f, 0.1f, 0.1f));
		soldierBullet.AddComponent<Rigidbody>();
		EnemyRocketBullet rocket = Add<EnemyRocketBullet>(soldierBullet);
		rocket.bullet = soldierBullet.transform;
		rocket.prefebExplosion = explosion;
		GameObject deadBody = Prefab(Make("DeadBody", Vector3.zero));
		deadBody.AddComponent<Rigidbody>();
		deadBody.AddComponent<RagdollForce>();
		deadBody.AddComponent<AS_RagdollReplace>();

		// The soldiers stand 40 to 50 ahead of the player and fall back toward the player to cover
		// points 4 to 8 closer.
		GameObject[] soldiers = {
			Soldier("Soldier1", new Vector3(0, 0, 40), new Vector3(0, 0, 36), false, deadBody, soldierBullet),
			Soldier("Soldier2", new Vector3(-15, 0, 45), new Vector3(-10, 0, 38), true, deadBody, soldierBullet),
			Soldier("Soldier3", new Vector3(15, 0, 50), new Vector3(10, 0, 42), true, deadBody, soldierBullet) };
		// Soldier takes no player, so the player is linked after all three are built. Only the
		// three soldiers in this array get it.
		foreach (GameObject soldier in soldiers) soldier.GetComponent<MarineTroopHitDownToRun>().PlayerForHealth = player;

		GameObject bossBody = Prefab(Make("BossDeadBody", Vector3.zero));
		bossBody.AddComponent<playBossDeathClip>();
		// The boss is built like a soldier with its own dead body, set to wait for manual
		// activation, then registered as a prefab that the wave spawns.
		GameObject boss = Soldier("Boss", new Vector3(0, 0, 60), new Vector3(0, 0, 50), false, bossBody, soldierBullet);
		boss.GetComponent<ActivationCodeHitDown>().manuallyActivated = true;
		GameObject indicator = Make("BossIndicator", new Vector3(0, 2.2f, 0), boss);
		indicator.AddComponent<Renderer>();
		indicator.AddComponent<HealthBarScript>();
		Prefab(boss);
		EnemyActivationScriptLevelOne wave = Make("BossWave", Vector3.zero).AddComponent<EnemyActivationScriptLevelOne>();
		wave.levelEnemies = soldiers;
		// The wave has one spawn point at z 70 and one attack point at z 50, which is the same
		// spot as the boss's own cover point.
		wave.enemyInstTransforms = new[] { Make("BossSpawn", new Vector3(0, 0, 70)).transform };
		wave.enemyAttackPositions = new[] { Make("BossPoint", new Vector3(0, 0, 50)).transform };
		wave.prefab = boss;
		wave.playerTransform = player;
		wave.bossEntryCamera = bossCamera.GetComponent<Camera>();
		wave.mainPlayerCamera = view;
		wave.gunViewCamera = gunCamera.GetComponent<Camera>();
		wave.actionCamera = actionCamera;

		// Add first gives every null texture field a 64 by 64 placeholder; the assignments that
		// follow replace those with sized ones.
		GamePlayScript game = Add<GamePlayScript>(Make("GamePlayManager", Vector3.zero));
		game.pauseMenuSkin = Skin("hud", "resume", "yes", "no", "hud text");
		game.PlayerHealth = 1000;
		game.PauseBackground = Tex("PauseBackground", 800, 400);
		game.QuitBackground = Tex("QuitBackground", 800, 400);
		game.MissionFail = Tex("MissionFail", 800, 400);
		game.LevelClear = Tex("LevelClear", 800, 400);
		game.SoundTex = Tex("SoundTex", 128, 32);
		game.SensitivityTex = Tex("SensitivityTex", 128, 32);
		game.MusicTex = Tex("MusicTex", 128, 32);
		game.timeTexture = Tex("timeTexture", 128, 64);
		game.playerHealthBackground = Tex("playerHealthBackground", 256, 32);
		game.playerHealthBar = Tex("playerHealthBar", 256, 16);
		// The fields are set by name through reflection, each 48 by 32. Type.GetField gives null
		// for a name GamePlayScript lacks, and SetValue then throws NullReferenceException.
		foreach (string small in new[] { "OnTex", "OffTex", "LowTex", "MedTex", "HighTex", "QuitYes", "QuitNo", "ResumeTex" })
			typeof(GamePlayScript).GetField(small).SetValue(game, Tex(small, 48, 32));
		game.pauseTexWidthMul = game.pauseElementsWidthMul = game.objectiveTexWidthMul = game.resumeTexWidthMul = 0.001f;
		game.pauseTexHeightMul = game.pauseElementsHeightMul = game.objectiveTexHeightMul = game.resumeTexHeightMul = 0.0017f;
		game.pauseButtonWidthFactor = game.timerWidthFactor = game.healthBGWidthFactor = game.healthBarWidthFactor = 0.001f;
		game.pauseButtonHeightFactor = 0.0017f;
		game.leftPositionOffset = 0.02f;
		game.topPositionOffset = 0.03f;
		game.pauseTimeWidthSpacing = game.timerHealthSpacing = 1.05f;
		game.healthBarSpacing = 0.6f;
		game.healthBarHeightFactor = 0.6f;
		return game;
	}
}
