/*
 * Replays thisClip on the player's animation component every frame.
 */
using UnityEngine;

public class saddam : MonoBehaviour
{
	public GameObject player;
	public AnimationClip thisClip;
	
	void Start ()
	{
	
	}

	void Update ()
	{
		player.animation.Play (thisClip.name);

	
	}
}
