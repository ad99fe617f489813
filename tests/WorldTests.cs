/*
 * Exercises the level-1 world scripts: soldier AI, patrols, activation triggers, enemy rockets,
 * camera switching, GUI effects, sounds, lights and screenshots. Level reloads the scene with
 * random seed 3 and 50 ammo packs. Troop goes further, switching to first person and handing one
 * soldier straight to its hit-down AI with patrol and activation off. Other tests build a bare
 * scene with Play.Only holding one script and hand-made parts. Frames advance at a fixed step, and
 * the tests count 60 of them per second.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class WorldTests
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Counts only untagged objects with exactly that name, such as spawned smoke or soldier
	/// bullets.
	/// </summary>
	static int Count(string name) { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name); }
	static void Until(System.Func<bool> done) { for (int i = 0; i < 900 && !done(); i++) Engine.Frame(); }
	/// <summary>
	/// Returns the first drawn image whose name starts with blood, or null when no blood overlay is
	/// drawn.
	/// </summary>
	static string Blood() { return Engine.Gui.Select(g => g.Image).FirstOrDefault(i => i != null && i.StartsWith("blood")); }
	/// <summary>
	/// Spawns one boss from the BossWave activation prefab.
	/// </summary>
	static GameObject Boss() { return (GameObject)Object.Instantiate(Play.Get<EnemyActivationScriptLevelOne>("BossWave").prefab); }

	static void Level(System.Action setup = null)
	{
		// The seed is set before loading, so Random-driven behaviour repeats from run to run.
		Random.seed = 3;
		Play.Scene(1, () =>
		{
			PlayerPrefs.SetInt("AmmoPacks", 50);
			setup?.Invoke();
		});
	}

	static GameObject Troop(string name)
	{
		Level();
		// A leaves the patrol view for the first-person camera, as CameraStatus checks.
		Play.Key(KeyCode.A);
		GameObject s = Find(name);
		// With patrol and activation scripts off, enabling the AI directly puts the soldier
		// straight into its attack routine.
		foreach (Enemy e in s.GetComponentsInChildren<Enemy>()) e.enabled = false;
		s.GetComponent<ActivationCodeHitDown>().enabled = false;
		MarineTroopHitDownToRun ai = s.GetComponent<MarineTroopHitDownToRun>();
		ai.enabled = true;
		return s;
	}

	[Fact]
	public void MarineTroopHitDownToRun()
	{
		GameObject s = Troop("Soldier1");
		// Turned to face +x, Soldier1 still draws front blood within 5 frames. Within 70 frames it
		// faces -z, is attacking and has fired 3 times, counted as smoke or live bullets.
		s.transform.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Frames(5);
		Assert.Equal("blood front", Blood());
		Engine.Frames(70);
		Assert.True(Vector3.Dot(s.transform.forward, -Vector3.forward) > 0.999f);
		Assert.True(s.animation.IsPlaying("attack"));
		Assert.Equal(3, Count("Smoke") + Count("SoldierBullet(Clone)"));
		// While paused, the attack animation speed is 0 and no new shots appear; resuming restores
		// speed 1.
		Play.Key(KeyCode.Escape);
		Engine.Frames(60);
		Assert.Equal(0, s.animation["attack"].speed);
		Assert.Equal(3, Count("Smoke") + Count("SoldierBullet(Clone)"));
		Play.Click("resume");
		Engine.Frame();
		Assert.Equal(1, s.animation["attack"].speed);
		Troop("Soldier2");
		Engine.Frames(5);
		Assert.Equal("blood right", Blood());
		// Soldier3 alternates: cover with no bullets after 2 seconds, attacking with left-side
		// blood 75 frames later, then cover again 3 seconds on.
		s = Troop("Soldier3");
		Engine.Frames(120);
		Assert.True(s.animation.IsPlaying("takeCover"));
		Assert.Equal(0, Count("SoldierBullet(Clone)"));
		Engine.Frames(75);
		Assert.True(s.animation.IsPlaying("attack"));
		Assert.Equal("blood left", Blood());
		Engine.Frames(180);
		Assert.True(s.animation.IsPlaying("takeCover"));
		s = Troop("Soldier1");
		// With its Animation moved onto a Model child set as model, pausing must set speed on that
		// child and log no exception.
		Animation model = Scenes.Make("Model", Vector3.zero, s).AddComponent<Animation>();
		foreach (string clip in new[] { "move", "attack", "idle", "takeCover" }) model.AddClip(new AnimationClip(), clip);
		s.GetComponent<global::MarineTroopHitDownToRun>().model = model.transform;
		Object.Destroy(s.animation);
		Play.Key(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(0, model["attack"].speed);
		Assert.False(Play.Logged("exception"));
	}

	[Fact]
	public void MarineTroopBloodOnlyWhenSeenAndHitReactionKept()
	{
		Troop("Soldier2");
		// A wall 20 wide and 4 high at z 3 blocks the soldier's view of the player, so no blood is
		// drawn and the hit flag stays false.
		Scenes.Box(Scenes.Make("Wall", new Vector3(0, 1, 3)), new Vector3(20, 4, 1));
		global::MarineTroopHitDownToRun.isZombieHitPlayer = false;
		Engine.Frames(30);
		Assert.Null(Blood());
		Assert.False(global::MarineTroopHitDownToRun.isZombieHitPlayer);
		GameObject s = Troop("Soldier1");
		// A shot 40 lower hits Soldier1's body; its hit reaction lasts about half a second, and
		// then the attack resumes.
		Engine.Axis("Mouse Y", -40);
		Play.Key(KeyCode.Space);
		Assert.InRange(Lasting(() => s.animation.IsPlaying("soldierHitRight")), 0.49f, 0.54f);
		Assert.True(s.animation.IsPlaying("attack"));
	}

	[Fact]
	public void BulletFireScript()
	{
		// Offsets from the player's reference height of the point each bullet reaches half a
		// second after appearing; only index 2, above, costs 25 health while the player is active.
		Vector3[] offsets = { new(-0.3f, 0, 0), new(0, -0.3f, 0), new(0, 0.45f, 0) };
		Troop("Soldier1");
		GamePlayScript game = Play.Get<GamePlayScript>("GamePlayManager");
		GameObject player = Find("Player");
		System.Collections.Generic.HashSet<GameObject> fired = new();
		int seen = 0;
		for (int i = 0; i < 1200; i++)
		{
			int health = game.PlayerHealth;
			// The player is active for the first 600 frames and inactive for the rest; the
			// reference height is 1 while active and 1.6 after.
			player.SetActive(i < 600);
			Engine.Frame();
			// HashSet.Add returns false for a bullet already seen, so each bullet is checked once,
			// on the frame it appears.
			foreach (GameObject b in GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "SoldierBullet(Clone)" && fired.Add(g)))
			{
				Vector3 aim = b.transform.position + b.rigidbody.velocity / 2 - new Vector3(0, i < 600 ? 1 : 1.6f, 0);
				int k = System.Array.FindIndex(offsets, o => Vector3.Distance(o, aim) < 0.01f);
				Assert.True(k >= 0);
				health -= i < 600 && k == 2 ? 25 : 0;
				// Bit k marks offset k seen while active and bit k+3 marks it while inactive, so
				// 63 means all six combinations occurred.
				seen |= 1 << k + (i < 600 ? 0 : 3);
			}
			Assert.Equal(health, game.PlayerHealth);
		}
		Assert.Equal(63, seen);
		Assert.Equal(38, fired.Count);
	}

	[Fact]
	public void Activation()
	{
		GameObject cube = null;
		// Soldier3 gets the rocket-soldier switcher wired to its patrol and AI, a Y-unfreeze
		// script and a hidden cube to reveal; Soldier1's activation waits for a manual trigger.
		Level(() =>
		{
			GameObject s = Find("Soldier3");
			s.GetComponent<ActivationCodeHitDown>().enabled = false;
			RocketSoldierActive r = s.AddComponent<RocketSoldierActive>();
			r.PatrolBehaviorVar = s.GetComponent<Enemy>();
			r.TestingAI_stand_var = s.GetComponent<MarineTroopHitDownToRun>();
			s.AddComponent<UnfreezeYPosition>();
			s.AddComponent<ActivationCodeHitDown1>().cube = cube = Scenes.Make("Cube", Vector3.zero);
			cube.SetActive(false);
			Play.Get<ActivationCodeHitDown>("Soldier1").manuallyActivated = true;
		});
		GameObject s1 = Find("Soldier1"), s2 = Find("Soldier2"), s3 = Find("Soldier3");
		Engine.Frames(30);
		Assert.True(s2.GetComponent<Enemy>().enabled && !cube.activeSelf && s3.rigidbody.constraints == RigidbodyConstraints.FreezeAll);
		// A shot far above every soldier still triggers activation: the cube appears and Soldier3
		// swaps patrol for AI.
		Engine.Axis("Mouse Y", 400);
		Play.Key(KeyCode.Space);
		Assert.True(cube.activeSelf && !s3.GetComponent<Enemy>().enabled && s3.GetComponent<MarineTroopHitDownToRun>().enabled);
		Engine.Frames(30);
		// Soldier2 stops patrolling and runs, both rigidbodies lose their constraints, and 210
		// frames later Soldier2 is within 0.3 of its destination and on its AI.
		Assert.True(!s2.GetComponent<Enemy>().enabled && s2.animation.IsPlaying("run"));
		Assert.True(s2.rigidbody.constraints == 0 && s3.rigidbody.constraints == 0);
		Engine.Frames(210);
		ActivationCodeHitDown a = s2.GetComponent<ActivationCodeHitDown>();
		Assert.True(Vector3.Distance(s2.transform.position, a.destinationPoint.position) < 0.3f);
		Assert.True(!a.enabled && s2.GetComponent<MarineTroopHitDownToRun>().enabled);
		Assert.Equal(new Vector3(0, 0, 40), s1.transform.position);
		// Soldier1 stays at its start until activate is set; within 90 frames its AI is on and
		// targets the Player object.
		s1.GetComponent<ActivationCodeHitDown>().activate = true;
		Engine.Frames(90);
		MarineTroopHitDownToRun ai = s1.GetComponent<MarineTroopHitDownToRun>();
		Assert.True(ai.enabled);
		Assert.Same(Find("Player"), ai.PlayerForHealth);
	}

	[Fact]
	public void Enemy()
	{
		Level();
		Enemy e = Play.Get<Enemy>("Soldier2");
		Vector3 target = e.targetPosition, start = e.transform.position;
		int n = e.timethink;
		// timethink counts frames. For n frames the soldier runs at 3 units a second toward one
		// target, so at n 120 it has covered 6 units and is 6 closer. One frame later it picks a
		// new target with x and z in -200 to 199 and a new time.
		Assert.InRange(n, 100, 499);
		Engine.Frames(n);
		Assert.Equal(target, e.targetPosition);
		Assert.Equal(3 * n / 60f, Vector3.Distance(start, e.transform.position), 2);
		Assert.Equal(Vector3.Distance(start, target) - 3 * n / 60f, Vector3.Distance(target, e.transform.position), 2);
		Assert.True(Vector3.Dot(e.transform.forward, (target - start).normalized) > 0.99f);
		Assert.True(e.animation.IsPlaying("Run"));
		Engine.Frame();
		Assert.NotEqual(target, e.targetPosition);
		Assert.InRange(e.timethink, 100, 499);
		Assert.InRange(e.targetPosition.x, -200, 199);
		Assert.InRange(e.targetPosition.z, -200, 199);
	}

	static GameObject Rocket(Vector3 from, Vector3 velocity)
	{
		// Fires a copy of Soldier1's bullet prefab from a point with a given velocity and returns
		// it after 40 frames.
		GameObject b = (GameObject)Object.Instantiate(Play.Get<BulletFireScript>("Soldier1").bullet, from, Quaternion.identity);
		b.rigidbody.velocity = velocity;
		Engine.Frames(40);
		return b;
	}

	[Fact]
	public void EnemyRocketBullet()
	{
		Level();
		Scenes.Box(Scenes.Make("Wall", new Vector3(10, 1, 0)), new Vector3(2, 2, 2));
		Vector3 back = new Vector3(0, 0, -30);
		// Rockets toward the player, into the ground and into the wall at x 10 all end inactive
		// and leave 4 smokes, while the one fired from z 30 away from them stays active; across
		// all five, only one fire sound is logged.
		Assert.False(Rocket(new Vector3(0, 1, 5), back).activeSelf);
		PlayerPrefs.SetString("SoundOn", "True");
		Assert.False(Rocket(new Vector3(0, 1, 5), back).activeSelf);
		Assert.False(Rocket(new Vector3(5, 3, 5), new Vector3(0, -30, 0)).activeSelf);
		Assert.False(Rocket(new Vector3(10, 1, 5), back).activeSelf);
		Assert.True(Rocket(new Vector3(0, 1, 30), -back).activeSelf);
		Assert.Equal(4, Count("Smoke"));
		Assert.Single(Engine.Log, l => l.StartsWith("audio: plays HeliRocketFireSound"));
	}

	[Fact]
	public void CameraStatus()
	{
		foreach (bool touch in new[] { false, true })
		{
			// Both key A and a touch at 640,400 leave the patrol view: the FPS camera becomes
			// main, the gun camera appears, the radar turns off and the crosshair turns on.
			Level(() => global::CameraStatus.isCrosshair = false);
			Engine.Frames(30);
			Assert.True(Find("PatrolCamera") && !Find("FPSCamera") && !Find("GunCamera") && global::CameraStatus.isReadarActive && !global::CameraStatus.isCrosshair);
			if (touch) Engine.Click(640, 400);
			else Engine.Press(KeyCode.A);
			Engine.Frame();
			Assert.Equal("FPSCamera", Camera.main.name);
			Assert.True(!Find("PatrolCamera") && Find("GunCamera") && !global::CameraStatus.isReadarActive && global::CameraStatus.isCrosshair);
		}
	}

	[Fact]
	public void ThirdPersonShifter()
	{
		// Destinations sit at four corners, and each first-person spawn point is one unit above
		// its destination; the player starts at destination 1, the origin.
		Vector3[] at = { new(4, 0, 0), Vector3.zero, new(4, 0, 10), new(0, 0, 10) };
		Transform[] d = new Transform[4], p = new Transform[4];
		GameObject tp = null, fp = null, body = null;
		ThirdPersonShifter t = Play.Only<ThirdPersonShifter>(s =>
		{
			Scenes.Make("GamePlayManager", Vector3.zero).AddComponent<GamePlayScript>().enabled = false;
			for (int i = 0; i < 4; i++)
			{
				d[i] = Scenes.Make("D", at[i]).transform;
				p[i] = Scenes.Make("P", at[i] + Vector3.up).transform;
			}
			s.destinations = d;
			s.firstPersonSpawnPoints = p;
			s.moveForwardPoint = Scenes.Make("M", new Vector3(4, 0, 4)).transform;
			s.ThirdPersonObject = tp = Scenes.Make("TP", Vector3.zero);
			s.ThirdPersonPlayer = body = Scenes.Make("Body", Vector3.zero, tp);
			Animation a = body.AddComponent<Animation>();
			foreach (AnimationClip c in new[] { s.runForwardAnimation, s.rollAnimation, s.crouchAnimation }) a.AddClip(c, c.name);
			s.FirstPersonObject = fp = Scenes.Make("FP", Vector3.zero);
			fp.SetActive(false);
			s.mySkin = Scenes.Skin("arrow");
			s.indicatorWidthMultiplier = s.indicatorHeightMultiplier = s.UpDownWidthMul = s.UpDownHeightMul = 0.001f;
		});
		Assert.True(Play.Shows("right") && !Play.Shows("left") && Play.Shows("duck"));
		// Right runs toward destination 0, a roll follows, and the player ends crouched there,
		// after which only left is offered.
		Play.Key(KeyCode.RightArrow);
		Engine.Frames(20);
		Assert.True(body.animation.IsPlaying("runForwardAnimation"));
		Play.Key(KeyCode.LeftArrow);
		Engine.Frames(50);
		Assert.True(body.animation.IsPlaying("rollAnimation"));
		Engine.Frames(60);
		Assert.True(body.animation.IsPlaying("crouchAnimation"));
		Assert.True(Vector3.Distance(tp.transform.position, at[0]) <= 0.1f);
		Assert.True(Play.Shows("left") && !Play.Shows("right"));
		// Duck switches to first person at spawn point 0 with an attack button; Up then C returns
		// to third person crouching.
		Play.Click("duck");
		Engine.Frame();
		Assert.True(fp.activeSelf && !tp.activeSelf && Play.Shows("attack"));
		Assert.Equal(p[0].position, fp.transform.position);
		Play.Key(KeyCode.UpArrow);
		Play.Key(KeyCode.C);
		Assert.True(tp.activeSelf && !fp.activeSelf && body.animation.IsPlaying("crouchAnimation"));
		Play.Click("left");
		Engine.Frames(150);
		Assert.True(Vector3.Distance(tp.transform.position, at[1]) <= 0.1f);
		// After moveForwardFunction and Up, the player rolls toward destination 2: 3.5 short after
		// 29 frames, and there within 120 more.
		t.moveForwardFunction();
		Play.Key(KeyCode.UpArrow);
		Engine.Frames(29);
		Assert.Equal(3.5f, Vector3.Distance(tp.transform.position, at[2]), 1);
		Assert.True(body.animation.IsPlaying("rollAnimation"));
		Engine.Frames(120);
		Assert.True(Vector3.Distance(tp.transform.position, at[2]) <= 0.1f);
		Assert.Equal(2.3f, t.runningSpeed);
	}

	static Renderer Marker(string name)
	{
		GameObject g = Find(name);
		return g.transform.Find(g.GetComponent<StatusSniper>().headCubePath).renderer;
	}

	[Fact]
	public void FollowEnemyAndHealthBars()
	{
		Level();
		Play.Key(KeyCode.A);
		Assert.True(Marker("Soldier1").enabled);
		Assert.False(Marker("Soldier2").enabled);
		// Only the visible Soldier1's head marker is on. The boss indicator is shown and turned
		// toward the CameraShifter, while a lone health bar is hidden.
		Transform boss = Boss().transform.Find("BossIndicator");
		GameObject bar = Scenes.Make("Bar", Vector3.zero);
		bar.AddComponent<Renderer>();
		bar.AddComponent<HealthBarScript>();
		Engine.Frame();
		Assert.True(boss.renderer.enabled && !bar.renderer.enabled);
		Assert.True(Vector3.Dot(boss.forward, (Find("CameraShifter").transform.position - boss.position).normalized) > 0.999f);
		// Health reads static state, so the test sets it first and restores it at the end for
		// later tests.
		Health.shot = false;
		Health.playerHealth = 105;
		Play.Only<Health>(h =>
		{
			h.target = Scenes.Make("T", new Vector3(0, 1, 10));
			Scenes.Make("Cam", Vector3.zero, null, "MainCamera").AddComponent<Camera>();
		});
		// Nothing is drawn until shot is set. Then the clock bar is 131.57 wide at health 105,
		// half that at 50, and hidden above 105.
		Assert.Empty(Engine.Gui);
		Health.shot = true;
		Engine.Frame();
		Rect r = Engine.Gui.Single(g => g.Image == "clockFG").Rect;
		Assert.Equal(640, r.x, 1);
		Assert.Equal(235.3f, r.y, 1);
		Assert.Equal(131.57f, r.width, 1);
		Health.playerHealth = 50;
		Engine.Frame();
		Assert.Equal(65.8f, Engine.Gui.Single().Rect.width, 1);
		Health.playerHealth = 106;
		Engine.Frame();
		Assert.Empty(Engine.Gui);
		Health.playerHealth = 105;
		Health.shot = false;
	}

	/// <summary>
	/// Returns the game time between on first holding and on ceasing, each wait capped at 900
	/// frames.
	/// </summary>
	static float Lasting(System.Func<bool> on)
	{
		Until(on);
		float t = Time.time;
		Until(() => !on());
		return Time.time - t;
	}

	[Fact]
	public void HeadShotDisplay()
	{
		Level();
		Engine.Axis("Mouse Y", -40);
		Play.Key(KeyCode.Space);
		// Each label stays about half a second.
		Assert.InRange(Lasting(() => Play.Shows("body shot")), 0.49f, 0.52f);
		Engine.Axis("Mouse Y", 40);
		Play.Key(KeyCode.Space);
		Assert.InRange(Lasting(() => Play.Shows("headshot")), 0.49f, 0.52f);
		Assert.Null(Find("Soldier1"));
		HeadShotDisplay d = Play.Get<HeadShotDisplay>("GUIManager");
		// The later displayShot call wins, so 1 then 0 leaves only body shot; bloodTexture 2, 1
		// and 0 select front, right and left blood, which clears within 30 frames.
		d.displayShot(1);
		d.displayShot(0);
		d.bloodTexture(2);
		Engine.Frame();
		Assert.True(Play.Shows("body shot") && !Play.Shows("headshot") && Blood() == "blood front");
		d.bloodTexture(1);
		Engine.Frame();
		Assert.Equal("blood right", Blood());
		d.bloodTexture(0);
		Engine.Frame();
		Assert.Equal("blood left", Blood());
		Engine.Frames(30);
		Assert.Null(Blood());
	}

	[Fact]
	public void HeadShot()
	{
		foreach (bool on in new[] { true, false })
		{
			// Runs with sound on and off. Health 300 lets the player survive, and two shots 120
			// frames apart kill the boss. With sound on, headShotBoss is logged 2 s after the
			// kill, along with two headShot and one breathing sound.
			Level(() =>
			{
				if (!on) PlayerPrefs.SetInt("Sound", 0);
				Play.Get<GamePlayScript>("GamePlayManager").PlayerHealth = 300;
				Boss();
			});
			Play.Key(KeyCode.Space);
			Engine.Frames(120);
			Play.Key(KeyCode.Space);
			Until(() => Play.Pref("BossKills") == 1);
			float t = Time.time;
			Until(() => Play.Logged("headShotBoss"));
			if (on) Assert.InRange(Time.time - t, 1.99f, 2.02f);
			Assert.Equal(on ? 1 : 0, Play.Pref("Sound"));
			Assert.Equal(on ? 2 : 0, Engine.Log.Count(l => l == "audio: CameraShifter plays headShot"));
			Assert.Equal(on ? 1 : 0, Engine.Log.Count(l => l == "audio: CameraShifter plays breathing"));
			Assert.Equal(1, Play.Pref("BossKills"));
		}
	}

	[Fact]
	public void HeadShotSoundFollowsPauseMenuToggle()
	{
		Level();
		HeadShot h = Play.Get<HeadShot>("CameraShifter");
		// A boss headshot sound requested before muting through the pause menu's OffTex is not
		// logged; one requested after OnTex is.
		h.PlayHeadShotBoss();
		Play.Key(KeyCode.Escape);
		Play.Click("OffTex");
		Play.Click("resume");
		Play.Key(KeyCode.Space);
		Engine.Frames(150);
		Assert.Equal(0, Play.Pref("Sound"));
		Assert.Equal(1, Play.Pref("HeadShots"));
		Assert.False(Play.Logged("plays headShot"));
		Play.Key(KeyCode.Escape);
		Play.Click("OnTex");
		Play.Click("resume");
		h.PlayHeadShotBoss();
		Engine.Frames(150);
		Assert.True(Play.Logged("plays headShotBoss"));
	}

	[Fact]
	public void AudioEffects()
	{
		// The attack flag is static, so it is reset first; turning it on plays clip1 and then
		// loops music.
		FPSInputController.attack = false;
		Play.Only<AudioEffects>(a => a.gameObject.AddComponent<AudioSource>());
		Engine.Frames(5);
		FPSInputController.attack = true;
		Engine.Frames(5);
		Assert.Equal(new[] { "audio: AudioEffects plays clip1", "audio: AudioEffects plays music (loop)" }, Engine.Log);
		foreach (int sound in new[] { 0, 1 })
		{
			// SoundScript plays only when the Sound pref is 1.
			Play.Only<SoundScript>(s => { s.gameObject.AddComponent<AudioSource>(); PlayerPrefs.SetInt("Sound", sound); });
			Assert.Equal(sound == 1, Play.Logged("audio: SoundScript plays"));
		}
	}

	static void Lights(Light[] l)
	{
		for (int i = 0; i < l.Length; i++) l[i] = Scenes.Make("L", Vector3.zero, null, "Light").AddComponent<Light>();
	}

	[Fact]
	public void Flickering()
	{
		// Seven lights tagged Light all go off after 30 frames, on 60 frames later, and off again
		// 60 after that.
		Light[] l = new Light[7];
		Play.Only<Flickering>(f => Lights(l));
		for (int i = 0; i < 3; i++)
		{
			Engine.Frames(i == 0 ? 30 : 60);
			Assert.All(l, x => Assert.Equal(i == 1, x.enabled));
		}
		// The four random lights always switch together; gaps never exceed 3 s plus .02 slack, at
		// least one is under 2 s, and 600 frames give 3 to 30 switches.
		Random.seed = 3;
		l = new Light[4];
		Play.Only<Random_Flickering>(f => Lights(l));
		float last = 0, shortest = 3;
		int n = 0;
		for (int i = 0; i < 600; i++)
		{
			bool was = l[0].enabled;
			Engine.Frame();
			Assert.All(l, x => Assert.Equal(l[0].enabled, x.enabled));
			if (was == l[0].enabled) continue;
			Assert.True(Time.time - last <= 3.02f);
			shortest = Mathf.Min(shortest, Time.time - last);
			last = Time.time;
			n++;
		}
		Assert.InRange(n, 3, 30);
		Assert.True(shortest < 2);
		Assert.False(Play.Logged("exception"));
	}

	[Fact]
	public void ShellDrop()
	{
		Random.seed = 3;
		ShellDrop s = Play.Only<ShellDrop>(x =>
		{
			x.gameObject.AddComponent<AudioSource>();
			x.gameObject.AddComponent<Rigidbody>();
			Scenes.Box(Scenes.Make("Floor", Vector3.zero), new Vector3(10, 1, 10));
			x.Sounds = new[] { new AudioClip { name = "tink" }, new AudioClip { name = "clink" } };
			Engine.Prefab(x.ParticleHit = Scenes.Make("Spark", Vector3.zero));
		});
		// Each drop from height 2 at speed 30 lands on the floor box, whose top is at 0.5,
		// spawning the spark there with one tink or clink; seed 3 makes both occur.
		for (int i = 0; i < 10; i++)
		{
			s.transform.position = new Vector3(0, 2, 0);
			s.rigidbody.velocity = new Vector3(0, -30, 0);
			Engine.Frames(10);
			Assert.Equal(new Vector3(0, 0.5f, 0), Find("Spark(Clone)").transform.position);
		}
		Assert.Equal(10, Engine.Log.Count(l => l == "audio: ShellDrop plays tink" || l == "audio: ShellDrop plays clink"));
		Assert.True(Play.Logged("tink") && Play.Logged("clink"));
		Engine.Frames(181);
		Assert.Null(Find("Spark(Clone)"));
		// Pitch follows time scale but not below 0.5: 0.2 gives 0.5 and 0.8 gives 0.8.
		Time.timeScale = 0.2f;
		Engine.Frame();
		Assert.Equal(0.5f, s.audio.pitch);
		Time.timeScale = 0.8f;
		Engine.Frame();
		Assert.Equal(0.8f, s.audio.pitch);
	}

	[Fact]
	public void OnStart()
	{
		// The dead-body prefab gets a starting velocity of 5 along z and an extra Arm rigidbody,
		// and after the body spawns, both must carry that velocity.
		Level(() =>
		{
			GameObject d = Play.Get<StatusSniper>("Soldier1").deadbody[0];
			d.GetComponent<RagdollForce>().startingVelocity = new Vector3(0, 0, 5);
			Scenes.Make("Arm", Vector3.zero, d).AddComponent<Rigidbody>();
			Engine.Prefab(d);
		});
		GameObject explosion = Play.Get<BulletFireScript>("Soldier2").bullet.GetComponent<EnemyRocketBullet>().prefebExplosion;
		Play.Key(KeyCode.Space);
		Until(() => Find("DeadBody(Clone)") != null);
		// Two explosions, one parented to the body, are both gone after a frame: the parented
		// one's Smoke stays under the body and another Smoke stands at the root.
		GameObject body = Find("DeadBody(Clone)"), a = (GameObject)Object.Instantiate(explosion), b = (GameObject)Object.Instantiate(explosion);
		b.transform.parent = body.transform;
		Engine.Frame();
		Assert.Equal(new[] { new Vector3(0, 0, 5), new Vector3(0, 0, 5) }, body.GetComponentsInChildren<Rigidbody>().Select(r => r.velocity));
		Assert.Same(body, body.GetComponent<AS_RagdollReplace>().LootAtObject);
		Assert.True(a == null && b == null && body.transform.Find("Smoke"));
		Assert.Contains(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Smoke" && g.transform.parent == null);
		// rotate turns 4 degrees in 59 frames.
		Transform t = Play.Only<rotate>().transform;
		Engine.Frames(59);
		Assert.Equal(4, t.eulerAngles.y, 2);
		GameObject p = null;
		// saddam keeps thisClip playing even after another clip is started.
		Play.Only<saddam>(s =>
		{
			(p = s.player = Scenes.Make("Saddam", Vector3.zero)).AddComponent<Animation>().AddClip(s.thisClip, "thisClip");
			p.animation.AddClip(s.thisClip, "other");
		});
		Assert.True(p.animation.IsPlaying("thisClip"));
		p.animation.Play("other");
		Engine.Frame();
		Assert.True(p.animation.IsPlaying("thisClip"));
	}

	[Fact]
	public void Screenshots()
	{
		// Runs in a fresh temporary folder so the four PNGs can be counted; afterwards it restores
		// the working folder and deletes the temporary one.
		string home = Directory.GetCurrentDirectory(), dir = Directory.CreateTempSubdirectory().FullName;
		Directory.SetCurrentDirectory(dir);
		try
		{
			Level();
			Screen.width = 80;
			Screen.height = 60;
			// T twice in the level writes two shots at 4 times the 80 by 60 screen; Z twice on the
			// splash writes two at 2 times.
			Play.Key(KeyCode.T);
			Play.Key(KeyCode.T);
			Play.Only<splash>(s => { Screen.width = 80; Screen.height = 60; });
			Play.Key(KeyCode.Z);
			Play.Key(KeyCode.Z);
			Assert.Equal(4, Directory.GetFiles(dir).Length);
			foreach (var (file, k) in new[] { ("Screenshot 0.png", 4), ("Screenshot 1.png", 4), ("ScreenShot0.png", 2), ("ScreenShot1.png", 2) })
			{
				byte[] png = File.ReadAllBytes(file);
				// PNG's header chunk stores width in bytes 16 to 19 and height in 20 to 23,
				// big-endian; the low two bytes suffice here, for example 320 is 1*256+64.
				Assert.Equal(80 * k, png[18] * 256 + png[19]);
				Assert.Equal(60 * k, png[22] * 256 + png[23]);
			}
		}
		finally
		{
			Directory.SetCurrentDirectory(home);
			Directory.Delete(dir, true);
		}
	}
}
