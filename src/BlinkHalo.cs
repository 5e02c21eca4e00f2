/*
 * Toggles the halo component on and off every interval seconds, with the first toggle on the first
 * frame.
 */
using UnityEngine;

public class BlinkHalo : MonoBehaviour {
	public Behaviour halo;
	public float interval = 1f;
	private float _timer;

	void Update () {
		if (Time.time > _timer) {
			halo.enabled = !halo.enabled;
			_timer = Time.time + interval;
		}
	}
}
