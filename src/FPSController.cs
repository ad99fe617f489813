/*
 * Turns the player's view from the look input that FPSInputController hands it: yaw on the
 * player, pitch on its camera, clamped to maxPitch either way. Disabled, it turns nothing.
 */
using UnityEngine;

public class FPSController : MonoBehaviour {
	public Transform cameraTransform;
	public float maxPitch = 60;
	float pitch;

	public void Look (Vector2 delta) {
		if (!enabled) {
			return;
		}
		transform.Rotate(Vector3.up, delta.x, Space.World);
		pitch = Mathf.Clamp(pitch - delta.y, -maxPitch, maxPitch);
		cameraTransform.localRotation = Quaternion.Euler(pitch, 0, 0);
	}
}
