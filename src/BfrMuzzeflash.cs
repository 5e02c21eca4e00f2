/*
 * Ramps the material's _Alpha up and then down, and deactivates the object when it reaches zero;
 * OnEnable resets the ramp so the object can be enabled again.
 */
using UnityEngine;

public class BfrMuzzeflash : MonoBehaviour {

	private Material _material;
	private float _cur_alpha;
	private bool _up;
	private float _start_speed = 0.6f;
	private float _end_speed = 5.0f;

	void OnEnable() {
		if(!_material)
			_material = renderer.material;

			_material.SetFloat("_Alpha", 0.0f);
			_cur_alpha = 0;
			_up = true;

	}

	/// <summary>
	/// Rising at 0.6 per second takes about 1.7 s to reach 1, and falling at 5 per second takes 0.2
	/// s.
	/// </summary>
	void Update () {
		if (_up) {
			_cur_alpha += Time.deltaTime * _start_speed;
			_material.SetFloat("_Alpha", _cur_alpha);
			if (_cur_alpha >= 1.0f) {
				_up = false;
			}
		} else {
			_cur_alpha -= Time.deltaTime * _end_speed;
			_material.SetFloat("_Alpha", _cur_alpha);
			if (_cur_alpha <= 0.0f) {
				gameObject.SetActive(false);
			}
		}
	}

}
