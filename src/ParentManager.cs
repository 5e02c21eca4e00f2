/*
 * Keeps the scene transforms named "temp" and "objects", places objects under them and destroys
 * their children; Init must run before any other call.
 */
using UnityEngine;

public class ParentManager {

	private static Transform _temp_transform;
	private static Transform _objects_transform;
	
	public static void Init() {
		_temp_transform = GameObject.Find("temp").transform;
		_objects_transform = GameObject.Find("objects").transform;
	}

	public static void set_temp_parent(Transform child) {
		child.parent = _temp_transform;
	}

	public static void set_objects_parent(Transform child) {
		child.parent = _objects_transform;
	}
	
	public static void clear_temp() {
		// Goes from the last child to the first because DestroyImmediate removes each child at
		// once and moves the later indices down.
		for(int i = _temp_transform.childCount - 1; i >= 0; i--) {
			GameObject.DestroyImmediate(_temp_transform.GetChild(i).gameObject);
		}
	}

	public static void clear_objects() {
		for(int i = _objects_transform.childCount - 1; i >= 0; i--) {
			// Each child gets a "deactivate" message before it is destroyed; children without that
			// method are fine.
			_objects_transform.GetChild(i).SendMessage("deactivate", null, SendMessageOptions.DontRequireReceiver);
			GameObject.DestroyImmediate(_objects_transform.GetChild(i).gameObject);
		}
	}
}
