/*
 * The rifle in the player's hands. Clip holds the rounds in the gun and AmmoPack the rounds left
 * to reload from: the saved AmmoPacks, from which a clip is taken at the start (GamePlayScript
 * puts Clip back when the level is left). Fire spends a round and sends an AS_Bullet from the
 * camera along its forward; an empty clip reloads. While zooming, the camera's field of view is
 * the zoom level's, set by ZoomDeltaOverride or by GamePlay's slider through SliderValue.
 */
using UnityEngine;

public class Gun : MonoBehaviour {
	public static float SliderValue;
	public int ClipSize = 5;
	public int Clip;
	public int AmmoPack;
	public bool Zooming;
	public Camera NormalCamera;
	public GameObject Bullet;
	public float NormalFOV = 60;
	public float[] ZoomFOV = {30, 20, 12, 6};
	int zoomLevel;
	float appliedSliderValue;

	void Start () {
		AmmoPack = PlayerPrefs.GetInt("AmmoPacks");
		Reload();
		appliedSliderValue = SliderValue;
	}

	void Update () {
		if (SliderValue != appliedSliderValue) {
			appliedSliderValue = SliderValue;
			ZoomDeltaOverride(Mathf.RoundToInt(SliderValue));
		}
	}

	public void Fire () {
		if (Clip <= 0) {
			return;
		}
		Clip--;
		FPSInputController.attack = true;
		Instantiate(Bullet, NormalCamera.transform.position, NormalCamera.transform.rotation);
		if (Clip == 0) {
			Reload();
		}
	}

	public void Reload () {
		int rounds = Mathf.Min(ClipSize - Clip, AmmoPack);
		Clip += rounds;
		AmmoPack -= rounds;
		PlayerPrefs.SetInt("AmmoPacks", AmmoPack);
	}

	public void Zoom () {
		Zooming = !Zooming;
		FPSInputController.slider = Zooming;
		NormalCamera.fieldOfView = Zooming ? ZoomFOV[zoomLevel] : NormalFOV;
	}

	public void ZoomDeltaOverride (int level) {
		zoomLevel = Mathf.Clamp(level, 0, ZoomFOV.Length - 1);
		if (Zooming) {
			NormalCamera.fieldOfView = ZoomFOV[zoomLevel];
		}
	}
}
