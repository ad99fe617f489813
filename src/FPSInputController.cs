/*
 * Reads the look axes, scaled by TouchSensMult, and hands them to FPSController. TouchSensMult
 * starts from the saved Sensitivity: 0, 1 and 2 give 0.025, 0.05 and 0.075, the values of the
 * pause menu. attack turns true with the player's first shot, and slider while the scope is
 * zoomed; each level starts with both false. While the scene's GamePlayScript is paused, the view
 * stays still.
 */
using UnityEngine;

public class FPSInputController : MonoBehaviour {
	public static bool attack;
	public static bool slider;
	public static float TouchSensMult = 0.05f;
	FPSController controller;
	GamePlayScript game;

	void Awake () {
		attack = false;
		slider = false;
		TouchSensMult = 0.025f * (Mathf.Clamp(PlayerPrefs.GetInt("Sensitivity"), 0, 2) + 1);
		controller = GetComponent<FPSController>();
		game = (GamePlayScript)FindObjectOfType(typeof(GamePlayScript));
	}

	void Update () {
		if (game != null && game.isPause) return;
		controller.Look(new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")) * TouchSensMult);
	}
}
