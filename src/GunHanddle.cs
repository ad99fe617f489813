/*
 * Holds the player's guns and keeps active the one bought in the store (the saved Guns), then
 * hands it the keys: Space fires, Z zooms in and out, R reloads. Disabled, or while the scene's
 * GamePlayScript is paused, nothing fires.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour {
	public Gun[] Guns;
	Gun gun;
	GamePlayScript game;

	void Awake () {
		int index = Mathf.Clamp(PlayerPrefs.GetInt("Guns"), 0, Guns.Length - 1);
		for (int i = 0; i < Guns.Length; i++) {
			Guns[i].gameObject.SetActive(i == index);
		}
		gun = Guns[index];
		game = (GamePlayScript)FindObjectOfType(typeof(GamePlayScript));
	}

	void Update () {
		if (game != null && game.isPause) return;
		if (Input.GetKeyDown(KeyCode.Space)) {
			gun.Fire();
		}
		if (Input.GetKeyDown(KeyCode.Z)) {
			gun.Zoom();
		}
		if (Input.GetKeyDown(KeyCode.R)) {
			gun.Reload();
		}
	}
}
