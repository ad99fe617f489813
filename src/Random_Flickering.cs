/*
 * Toggles a set of lights together at random intervals of 0 to 3 seconds. Start collects
 * the Light components of objects tagged Light, and Update adds up elapsed time until the wait
 * passes.
 */
using UnityEngine;
using System;

public class Random_Flickering : MonoBehaviour {

	float timer;
	float wait;
	[SerializeField]
	private Light[] _lights;
	// Use this for initialization
	void Start () {
		GameObject[] lights = GameObject.FindGameObjectsWithTag("Light");
		wait = UnityEngine.Random.Range(0f,3f);
		_lights = new Light[lights.Length];
			
		for (int i = 0; i < lights.Length; i++)
		{
		_lights[i] = lights[i].GetComponent<Light>();
		}
	}

	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
	if (timer > wait) {
				Blink ();
				timer = 0;
				wait = UnityEngine.Random.Range(0f,3f);
		}
	}

	void Blink(){

		foreach (Light _light in _lights) {
			_light.enabled = !_light.enabled ;
				}

	}


}
