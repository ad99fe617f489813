/*
 * Collects the Light component of every object tagged Light at start, then toggles each one on or
 * off once a second, starting after 0.1 seconds.
 */
using UnityEngine;

public class Flickering : MonoBehaviour {

    [SerializeField]
    private Light[] _lights;

    // Use this for initialization
    void Start()
    {
		GameObject[] list = GameObject.FindGameObjectsWithTag("Light");
		_lights = new Light[list.Length];
		for(int i = 0;i < list.Length;i++)
		{
			_lights[i] = list[i].GetComponent<Light>();
		}
		InvokeRepeating ("Blink", .1f, 1f);
    }

    private void Blink()
    {
        foreach (Light light in _lights)
        {
            light.enabled = !light.enabled;
        }
    }
}
