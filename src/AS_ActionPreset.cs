/*
 * Base of the action camera's presets (the AP_* scripts), which a bullet tells about its flight.
 * The base keeps the camera's Detected flag, false on Shoot and true on TargetDetected, and
 * TerrainFloor keeps a camera point at least FloorHeight above the ground (tagged Terrain) under
 * it.
 */
using UnityEngine;

public class AS_ActionPreset : MonoBehaviour {
	public AS_ActionCamera ActionCam;
	public float FloorHeight = 1;

	void Awake () {
		if (!ActionCam) {
			ActionCam = (AS_ActionCamera)FindObjectOfType(typeof(AS_ActionCamera));
		}
	}

	public virtual void Shoot (GameObject bullet) {
		if (ActionCam) {
			ActionCam.Detected = false;
		}
	}

	public virtual void FirstDetected (GameObject target, GameObject bullet, AS_BulletHiter hiter) {
	}

	public virtual void TargetDetected (GameObject target, GameObject bullet, AS_BulletHiter hiter) {
		ActionCam.Detected = true;
	}

	public virtual void TargetHited (GameObject target, GameObject bullet, AS_BulletHiter hiter) {
	}

	public Vector3 TerrainFloor (Vector3 point) {
		RaycastHit hit;
		if (Physics.Raycast(point + Vector3.up * 1000, Vector3.down, out hit) && hit.collider.tag == "Terrain" && point.y < hit.point.y + FloorHeight) {
			point.y = hit.point.y + FloorHeight;
		}
		return point;
	}
}
