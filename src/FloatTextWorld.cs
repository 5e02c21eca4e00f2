/*
 * Shows a label that follows a world point on screen, rises 40 units per second, loses 0.5 alpha
 * per second and destroys itself after 2 seconds. init must be called to set the text and the
 * point.
 */
using UnityEngine;

public class FloatTextWorld : MonoBehaviour {
	
	public UILabel text_label;
	private Vector3 _start_position;
	private Transform _cached_transform;

	private float _timer;
	private Color _color;

	public void Start () {
		_cached_transform = transform;
	}

	public void init(string text, int size, Color c, Vector3 global_pos){
		_timer = 0;
		_color = c;
		text_label.text = text;
		text_label.color = _color;
		text_label.fontSize = size;
		_start_position = global_pos;
	}
	
	// Update is called once per frame
	public void Update () {
        // The world point is projected again each frame and scaled to GUI units, so the text stays
        // on it as the camera moves.
        Vector3 pos = Camera.main.WorldToScreenPoint(_start_position) * Config.gui_manager.current_scale;
        _cached_transform.localPosition = pos + Vector3.up * _timer * 40;

		_color.a-=0.5f*Time.deltaTime;
		text_label.color = _color;

		if (_timer > 2) {
			Destroy(gameObject);
		}

		_timer += Time.deltaTime;
	}
}
