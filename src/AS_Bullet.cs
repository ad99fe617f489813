/*
 * The rifle's bullet. Each frame it flies forward, raycasting the stretch it covers; at the first
 * collider in its way it stops, and that collider's AS_BulletHiter, if it has one, gets OnHit. It
 * tells the action preset in play about its flight: Shoot at launch, FirstDetected when a hiter
 * lies on its line, TargetDetected when one comes within DetectDistance, TargetHited on the hit.
 * It is destroyed then, or at the end of its LifeTime.
 */
using UnityEngine;

public class AS_Bullet : MonoBehaviour {
	public float Speed = 300;
	public float LifeTime = 3;
	public float DetectDistance = 20;
	AS_ActionPreset preset;
	bool detected;

	void Start () {
		Destroy(gameObject, LifeTime);
		AS_ActionCamera actionCamera = (AS_ActionCamera)FindObjectOfType(typeof(AS_ActionCamera));
		if (actionCamera) {
			preset = actionCamera.NextPreset();
			preset.Shoot(gameObject);
		}
		RaycastHit hit;
		if (preset && Physics.Raycast(transform.position, transform.forward, out hit)) {
			AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
			if (hiter) {
				preset.FirstDetected(hiter.RootObject, gameObject, hiter);
			}
		}
	}

	void Update () {
		float step = Speed * Time.deltaTime;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, Mathf.Max(step, DetectDistance))) {
			AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
			if (hiter && preset && !detected) {
				detected = true;
				preset.TargetDetected(hiter.RootObject, gameObject, hiter);
			}
			if (hit.distance <= step) {
				transform.position = hit.point;
				if (hiter) {
					if (preset) {
						preset.TargetHited(hiter.RootObject, gameObject, hiter);
					}
					hiter.OnHit(hit, this);
				}
				Destroy(gameObject);
				enabled = false;
				return;
			}
		}
		transform.position += transform.forward * step;
	}
}
