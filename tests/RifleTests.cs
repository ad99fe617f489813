/*
 * Drives the level-1 sniper scene through simulated keys, mouse axes and clicks. It checks aiming,
 * the pause menu, ammo accounting, hit scoring, extra targets and the slow-motion action camera.
 * Every test starts from Level, which reloads the scene with random seed 1 and 20 ammo packs
 * before the first frame, so a setup that writes prefs overrides those values. Shoot, Aim and
 * Until advance frames on the shared engine, and Target adds hittable objects in the line of fire.
 * Results are read back from player prefs, scene objects, drawn GUI and the engine log.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RifleTests
{
	/// <summary>
	/// The caller's setup runs after the defaults, so it can replace the 20 ammo packs or add
	/// objects before the scene's first frame.
	/// </summary>
	static void Level(Action setup = null)
	{
		Play.Scene(1, () => { UnityEngine.Random.seed = 1; PlayerPrefs.SetInt("AmmoPacks", 20); setup?.Invoke(); });
	}

	/// <summary>
	/// Steps at most 900 frames and stops as soon as done holds. It returns real time, so tests can
	/// measure spans that slow motion would stretch in game time.
	/// </summary>
	static float Until(Func<bool> done)
	{
		for (int i = 0; i < 900 && !done(); i++) Engine.Frame();
		return Time.realtimeSinceStartup;
	}

	static void Shoot()
	{
		// Waiting until no bullet clone remains lets the next assertion see the shot's whole
		// outcome; after 900 frames it returns anyway.
		Play.Key(KeyCode.Space);
		Until(() => !GameObject.Find("Bullet(Clone)"));
	}

	static void Aim(float y)
	{
		// Applies vertical mouse input for one frame; negative values lower the aim, as BodyShot
		// uses to move from a soldier's head to its body.
		Engine.Axis("Mouse Y", y);
		Engine.Frame();
	}

	/// <summary>
	/// Builds a target at eye height 1.6 and depth z. A Marker child serves as head cube and the
	/// status borrows Soldier1's dead bodies. A unit hit box carries T with one sound named after
	/// T, so the log shows which hit component fired.
	/// </summary>
	static T Target<T>(float z, int hp) where T : AS_BulletHiter, new()
	{
		GameObject g = Scenes.Make("Target", new Vector3(0, 1.6f, z));
		Scenes.Make("Marker", Vector3.zero, g);
		StatusSniper s = g.AddComponent<StatusSniper>();
		s.hp = hp;
		s.headCubePath = "Marker";
		s.bodyShotCash = 10;
		s.deadbody = Play.Get<StatusSniper>("Soldier1").deadbody;
		T hit = Scenes.Box(Scenes.Make("Hit", Vector3.zero, g), Vector3.one).gameObject.AddComponent<T>();
		hit.Sounds = new[] { new AudioClip { name = typeof(T).Name } };
		return hit;
	}

	[Fact]
	public void Look()
	{
		// With sensitivity 2, a 100-unit mouse move turns the body and tilts the camera by 7.5
		// degrees each; once the controller is disabled, the same input leaves both unchanged.
		Level(() => PlayerPrefs.SetInt("Sensitivity", 2));
		FPSController fps = Play.Get<FPSController>("Player");
		Engine.Axis("Mouse X", 100);
		Aim(-100);
		Assert.Equal(7.5f, fps.transform.eulerAngles.y, 3);
		Assert.Equal(7.5f, fps.cameraTransform.localRotation.eulerAngles.x, 3);
		fps.enabled = false;
		Engine.Axis("Mouse X", 100);
		Aim(-100);
		Assert.Equal(7.5f, fps.transform.eulerAngles.y, 3);
		Assert.Equal(7.5f, fps.cameraTransform.localRotation.eulerAngles.x, 3);
	}

	[Fact]
	public void LookRules()
	{
		Level(() => PlayerPrefs.SetInt("Sensitivity", 9));
		Assert.Equal(.075f, FPSInputController.TouchSensMult);
		Transform view = Play.Get<FPSController>("Player").cameraTransform;
		// Huge moves either way reach the pitch clamp: 60 degrees down, and 300, which is how
		// eulerAngles reports -60.
		Aim(-10000);
		Assert.Equal(60, view.localRotation.eulerAngles.x, 3);
		Aim(10000);
		Assert.Equal(300, view.localRotation.eulerAngles.x, 3);
	}

	[Fact]
	public void Paused()
	{
		Level();
		Gun gun = Play.Get<Gun>("Gun1");
		Transform player = Play.Get<FPSController>("Player").transform;
		// While paused by Escape, neither fire nor mouse has any effect: the clip stays 5, no
		// bullet spawns and yaw stays 0. After clicking resume, both work again.
		Play.Key(KeyCode.Escape);
		Engine.Axis("Mouse X", 100);
		Play.Key(KeyCode.Space);
		Assert.True(gun.Clip == 5 && !GameObject.Find("Bullet(Clone)") && player.eulerAngles.y == 0);
		Play.Click("resume");
		Engine.Axis("Mouse X", 100);
		Play.Key(KeyCode.Space);
		Assert.True(gun.Clip == 4 && player.eulerAngles.y > 0);
	}

	[Fact]
	public void Fire()
	{
		// Of the 7 packs set here, 5 fill the clip at start, so 2 remain; the first shot is
		// counted as a headshot.
		Level(() => PlayerPrefs.SetInt("AmmoPacks", 7));
		Gun gun = Play.Get<Gun>("Gun1");
		Camera view = gun.NormalCamera;
		Assert.Equal(5, gun.Clip);
		Assert.Equal(2, Play.Pref("AmmoPacks"));
		Assert.False(FPSInputController.attack);
		Play.Key(KeyCode.Space);
		Assert.True(FPSInputController.attack);
		Assert.Equal(4, gun.Clip);
		Transform bullet = GameObject.Find("Bullet(Clone)").transform;
		Engine.Frame();
		Assert.True(bullet.position.z > 0);
		Until(() => !bullet);
		Assert.Equal(1, Play.Pref("HeadShots"));
		// Shots two to five empty the clip, and the 2 remaining packs are then loaded, giving clip
		// 2 and no packs.
		for (int i = 0; i < 4; i++) Play.Key(KeyCode.Space);
		Assert.Equal(2, gun.Clip);
		Assert.Equal(0, Play.Pref("AmmoPacks"));
		// Z toggles the scope. The field of view drops from 60 to 30, and a click at the slider's
		// top-left corner sets 6. Toggling off restores 60, and toggling on again returns to the
		// last zoom of 6.
		Play.Key(KeyCode.Z);
		Assert.True(FPSInputController.slider);
		Assert.Equal(30, view.fieldOfView);
		Rect r = Engine.Gui.First(g => g.Kind == "slider").Rect;
		Engine.Click(r.x + 1, r.y + 1);
		Engine.Frame();
		Assert.Equal(6, view.fieldOfView);
		Play.Key(KeyCode.Z);
		Assert.False(FPSInputController.slider);
		Assert.Equal(60, view.fieldOfView);
		Play.Key(KeyCode.Z);
		Assert.Equal(6, view.fieldOfView);
	}

	[Fact]
	public void GunRules()
	{
		Level(() => PlayerPrefs.SetInt("AmmoPacks", 6));
		Gun gun = Play.Get<Gun>("Gun1");
		// Six packs: the clip of 5 leaves 1, and two shots leave 3 in the clip, so the R reload
		// can add only that one pack, giving 4 and 0.
		Play.Key(KeyCode.Space);
		Play.Key(KeyCode.Space);
		Play.Key(KeyCode.R);
		Assert.Equal(4, gun.Clip);
		Assert.Equal(0, Play.Pref("AmmoPacks"));
		// With no packs, the clip starts empty, so firing spawns nothing and leaves the attack
		// flag false.
		Level(() => PlayerPrefs.SetInt("AmmoPacks", 0));
		Play.Key(KeyCode.Space);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Assert.False(FPSInputController.attack);
	}

	[Fact]
	public void Miss()
	{
		Level();
		Camera cam = Play.Get<Camera>("ActionCamera");
		// Aiming 400 up points over every soldier. Until stops at the first of slow motion, the
		// action camera or the bullet's end, and the asserts require that it was the bullet's end.
		Aim(400);
		Play.Key(KeyCode.Space);
		Until(() => Time.timeScale < 1 || cam.enabled || !GameObject.Find("Bullet(Clone)"));
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(cam.enabled);
		Assert.Equal(4, Play.Get<Gun>("Gun1").Clip);
		foreach (string n in new[] { "Soldier1", "Soldier2", "Soldier3" }) Assert.Equal(100, Play.Get<StatusSniper>(n).hp);
		Assert.Equal(0, Play.Pref("Cash"));
	}

	[Fact]
	public void SavedGun()
	{
		foreach (int saved in new[] { 1, 9 })
		{
			// Saved gun 1 selects Gun2 and 9 selects Gun3, either replacing Gun1; the HUD shows
			// the clip against the 20 packs minus those the clip took.
			Level(() => PlayerPrefs.SetInt("Guns", saved));
			Gun gun = Play.Get<Gun>(saved == 1 ? "Gun2" : "Gun3");
			Assert.Null(GameObject.Find("Gun1"));
			Play.Key(KeyCode.Space);
			Assert.Equal(gun.ClipSize - 1, gun.Clip);
			Assert.True(Play.Shows(gun.Clip + " / " + (20 - gun.ClipSize)));
		}
	}

	[Fact]
	public void BodyShot()
	{
		Level();
		StatusSniper s = Play.Get<StatusSniper>("Soldier1");
		Transform marker = s.transform.Find(s.headCubePath);
		// Lowering the aim by 48 moves the shot from Soldier1's head to its body. Each body hit
		// takes 35 of 100 hp, so the third hit drops it below zero and a dead body replaces it.
		Aim(-48);
		Shoot();
		Assert.Equal(65, s.hp);
		Assert.Equal(.2f, marker.localScale.x, 4);
		Assert.Equal(10, Play.Pref("Cash"));
		Assert.Equal(10, Play.Pref("TotalCash"));
		Assert.True(s.animation.IsPlaying("soldierHitRight"));
		Assert.True(Play.Shows("body shot"));
		Assert.Equal(1, Play.Pref("AllheadShots"));
		Shoot();
		Shoot();
		Assert.True(s == null);
		Assert.NotNull(GameObject.Find("DeadBody(Clone)"));
		Assert.Equal(1, Play.Pref("TotalKills"));
		Assert.Equal(20, Play.Pref("Cash"));
	}

	[Fact]
	public void Headshot()
	{
		Level();
		// The level starts aimed at Soldier1's head, so one shot kills it and pays 50.
		Shoot();
		Assert.Null(GameObject.Find("Soldier1"));
		Assert.Equal(1, Play.Pref("TotalKills"));
		Assert.True(Play.Shows("headshot"));
		Assert.True(Play.Logged("CameraShifter plays headShot"));
		Assert.Equal(50, Play.Pref("Cash"));
		Assert.Equal(50, Play.Pref("TotalCash"));
		Assert.Equal(1, Play.Pref("HeadShots"));
		Assert.Equal(2, Play.Pref("AllheadShots"));
	}

	[Fact]
	public void ShotRules()
	{
		// With sound off, a body shot worth 10 and then a head shot worth 50 after aiming back
		// give 60, one headshot and no headshot sound.
		Level(() => PlayerPrefs.SetInt("Sound", 0));
		Aim(-48);
		Shoot();
		Aim(48);
		Shoot();
		Assert.Equal(1, Play.Pref("HeadShots"));
		Assert.Equal(1, Play.Pref("AllheadShots"));
		Assert.Equal(60, Play.Pref("Cash"));
		Assert.False(Play.Logged("plays headShot"));
	}

	[Fact]
	public void HitHeadAndNormal()
	{
		Hit_Head head = null;
		Hit_Normal normal = null;
		// The normal target at depth 10 stands in front of the head target at 20, so the first
		// shot hits it and its hp stays 100. Hiding it lets the second shot reach the head box,
		// which kills even a 9999 hp target and leaves Soldier1 untouched.
		Level(() => { head = Target<Hit_Head>(20, 9999); normal = Target<Hit_Normal>(10, 100); });
		Shoot();
		Assert.Equal(100, normal.RootObject.GetComponent<StatusSniper>().hp);
		Assert.True(Play.Logged("plays Hit_Normal at"));
		normal.gameObject.SetActive(false);
		Shoot();
		Assert.True(head == null);
		Assert.True(Play.Logged("plays Hit_Head at"));
		Assert.Equal(1, Play.Pref("TotalKills"));
		Assert.Equal(100, Play.Get<StatusSniper>("Soldier1").hp);
	}

	[Fact]
	public void Vehicle()
	{
		Hit_Body1 car = null;
		// The wreck starts hidden. Each hit on the vehicle box takes 25 hp, and at 50 the body is
		// hidden and the wreck is shown.
		Level(() => { car = Target<Hit_Body1>(20, 100); car.destroyed_car = new GameObject("Wreck"); });
		StatusSniper s = car.RootObject.GetComponent<StatusSniper>();
		Assert.False(car.destroyed_car.activeSelf);
		Shoot();
		Assert.Equal(75, s.hp);
		Assert.True(car.gameObject.activeSelf);
		Shoot();
		Assert.Equal(50, s.hp);
		Assert.False(car.gameObject.activeSelf);
		Assert.True(car.destroyed_car.activeSelf);
	}

	[Fact]
	public void BulletTime()
	{
		// Each row holds the expected time scale, then the real seconds from the end of Shoot
		// until time scale is back to 1 and until the action camera turns off, each allowed .02 s
		// of slack.
		float[][] presets = { new[] { .1f, .2f, .2f }, new[] { 1, 0, 1f }, new[] { .01f, .034f, 1.2f }, new[] { .1f, .05f, 1 } };
		for (int i = 0; i < 4; i++)
		{
			// Only preset i is kept, so the camera must use it; the lambda runs inside Level,
			// before i changes.
			Level(() => { AS_ActionCamera a = Play.Get<AS_ActionCamera>("ActionCamera"); a.ActionPresets = new[] { a.ActionPresets[i] }; });
			Camera cam = Play.Get<Camera>("ActionCamera");
			Assert.False(cam.enabled);
			Shoot();
			float[] p = presets[i];
			float hit = Time.realtimeSinceStartup;
			Assert.Equal(p[0], Time.timeScale);
			Assert.True(cam.enabled);
			Assert.InRange(cam.transform.position.z, 34, 37);
			Assert.InRange(Until(() => Time.timeScale == 1) - hit, p[1], p[1] + .02f);
			Assert.InRange(Until(() => !cam.enabled) - hit, p[2], p[2] + .02f);
		}
	}
}
