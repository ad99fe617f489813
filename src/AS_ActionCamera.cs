/*
 * The bullet-time camera. It keeps the action presets and picks one at random for each shot.
 * ActionBullet turns the camera on for that many real seconds, then off again with nothing to
 * follow; Slowmotion sets the time scale and puts back 1 after that many real seconds. In action
 * it moves toward ObjectFollowing plus PositionOffset (FollowingMult sets how fast, and the offset
 * shrinks by FollowingReduceMult a second) and looks at ObjectTarget.
 */
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour {
	public AS_ActionPreset[] ActionPresets;
	public AS_ActionPreset ActionPreset;
	public bool InAction;
	public bool Detected;
	public GameObject ObjectTarget;
	public GameObject ObjectFollowing;
	public Vector3 PositionOffset;
	public float FollowingMult = 10;
	public float FollowingReduceMult = 10;
	float actionEnd;
	float slowmotionEnd = -1;
	Camera actionCamera;

	void Awake () {
		actionCamera = GetComponent<Camera>();
		actionCamera.enabled = false;
	}

	public AS_ActionPreset NextPreset () {
		ActionPreset = ActionPresets[Random.Range(0, ActionPresets.Length)];
		return ActionPreset;
	}

	public void ActionBullet (float seconds) {
		InAction = true;
		actionCamera.enabled = true;
		actionEnd = Time.realtimeSinceStartup + seconds;
	}

	public void Slowmotion (float timeScale, float seconds) {
		Time.timeScale = timeScale;
		slowmotionEnd = Time.realtimeSinceStartup + seconds;
	}

	void Update () {
		if (slowmotionEnd >= 0 && Time.realtimeSinceStartup >= slowmotionEnd) {
			Time.timeScale = 1;
			slowmotionEnd = -1;
		}
		if (!InAction) {
			return;
		}
		if (Time.realtimeSinceStartup >= actionEnd) {
			InAction = false;
			actionCamera.enabled = false;
			ObjectFollowing = null;
			return;
		}
		if (ObjectFollowing) {
			PositionOffset = Vector3.MoveTowards(PositionOffset, Vector3.zero, FollowingReduceMult * Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position, ObjectFollowing.transform.position + PositionOffset, FollowingMult * Time.deltaTime);
		}
		if (ObjectTarget) {
			transform.LookAt(ObjectTarget.transform.position);
		}
	}
}
