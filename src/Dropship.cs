/*
 * Plays the drop_ship animation at 0.4 speed with a camera shake. ship_arrived switches to the
 * takeoff clip, shakes again and calls on_arrived 0.1 s later; animation_end destroys the ship.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class Dropship : MonoBehaviour {
	
	public SimpleDelegate on_arrived;
	private AudioSource audio;

	private void Start() {
		animation.clip = animation.GetClip("drop_ship");
		animation["drop_ship"].speed = 0.4f;
        animation.Play();

		audio = gameObject.GetComponent<AudioSource> ();
		
		audio.volume = SettingsManager.sound_volume;
		
		Config.field_camera.shake(0.5f, 0.01f, 1f);
	}

	public void ship_arrived() {
		audio.volume = SettingsManager.sound_volume;
		audio.clip = (AudioClip) Resources.Load("NewSounds/drop_ship_takeoff");
		audio.Play();
		// Invoke finds the method by its name string, so renaming ship_arrived_delayed breaks the
		// delayed callback.
		Invoke ("ship_arrived_delayed", 0.1f);
		Config.field_camera.shake(0.5f, 0.01f, 1f);
	}

	private void ship_arrived_delayed() {
		if (on_arrived != null)
			on_arrived ();
	}

	public void animation_end() {
		Object.Destroy(gameObject);
	}
}
