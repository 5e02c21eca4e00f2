/*
 * A dropped reward item. drop_from lifts it above a point, attaches a GUI marker and launches it;
 * five seconds later Update calls pick, which shows floating text and destroys the object. init
 * must run before pick, because pick reads _baseclass.name.
 */
using UnityEngine;

public class DropObject : MonoBehaviour {
	private Transform _cached_transform;
	private Baseclass _baseclass;
	private int _quantity;
	private DropObjectGui _drop_gui;
	private float _auto_pick_timer;
	
	private void OnEnable()
	{
		_cached_transform = transform;
		// MaxValue keeps Update from picking before drop_from sets a real deadline.
		_auto_pick_timer = float.MaxValue;
	}
	
	private void Update()
	{
		if (_auto_pick_timer < Time.time)
		{
			pick();
		}
	}
	
	public void drop_from(Vector3 position) {
		_cached_transform.position = position + Vector3.up * 2;

		_drop_gui = Config.gui_manager.add_object_gui(transform, "UIItems/Drop/default") as DropObjectGui;
		_drop_gui.obj = this;
		
		// Mostly upward, with a random sideways push of up to 15 either way along the right-back
		// diagonal.
		rigidbody.velocity = Vector3.up * 50 + (Vector3.right + Vector3.back).normalized * Random.Range(-15f, 15f);
		_auto_pick_timer = Time.time + 5;
	}
	
	public void init(Baseclass baseclass, int quantity) {
		_quantity = quantity;
		_baseclass = baseclass;
	}
	
	public void pick() {
		Config.gui_manager.spawn_float_text_world("+"+_quantity+" "+_baseclass.name, _cached_transform.position, Color.green, 20);
		Destroy(gameObject);
	}
}
