using System.Collections.Generic;
using UnityEngine;

// When this prefab is instantiated, it will automatically detach all children
// from itself and destroy itself. The children will continue and finish the effect.

public class DetachChildrenAndDestroy : MonoBehaviour {

	void Start () {

		if (transform.parent == null)
		{
			transform.DetachChildren();
		} else
		{
			List<Transform> childList = new List<Transform>();
			foreach(Transform child in transform)
			{
				childList.Add(child);
			}
			foreach(Transform child in childList)
			{
				child.parent = transform.parent;
			}
		}

		Destroy(gameObject);
	}
}
