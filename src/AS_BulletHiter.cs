/*
 * Something a bullet can hit. RootObject is what it belongs to (its root, unless set), and
 * PositionFocusOffset moves the action camera's focus on it. OnHit spawns its hit effect, if it
 * has one, and AddAudio plays one of its hit sounds at the point.
 */
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour {
	public GameObject RootObject;
	public Vector3 PositionFocusOffset;
	public GameObject ParticleHit;
	public AudioClip[] Sounds;

	void Awake () {
		if (!RootObject) {
			RootObject = transform.root.gameObject;
		}
	}

	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet) {
		if (ParticleHit) {
			GameObject effect = (GameObject)Instantiate(ParticleHit, hit.point, Quaternion.LookRotation(hit.normal));
			Destroy(effect, 3);
		}
	}

	public void AddAudio (Vector3 point) {
		if (Sounds != null && Sounds.Length > 0) {
			AudioSource.PlayClipAtPoint(Sounds[Random.Range(0, Sounds.Length)], point);
		}
	}
}
