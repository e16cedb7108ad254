/*
 * Toggles the Light on and off every time seconds. The coroutine flips enabled and then counts
 * timer down by frame time, so 0.05 seconds at 60 fps lasts about three frames per state.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour
{
	public float time = 0.05f;
	float timer;

	void Start()
	{
		timer = time;
		StartCoroutine("Flicker");
	}
	
	IEnumerator Flicker()
	{
		while (true) {
			GetComponent<Light>().enabled = !GetComponent<Light>().enabled;
			
			do {
				timer -= Time.deltaTime;
				yield return null;
			} while(timer > 0);
			
			timer = time;
		}
	}
}
