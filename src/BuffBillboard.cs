/*
 * Forces a fixed world rotation of (-15, 45, 0) degrees after every frame's updates, and sets it
 * in Start so the first frame already uses it.
 */
using UnityEngine;

public class BuffBillboard : MonoBehaviour {
	private Transform _cached_transform;
    
    private static Quaternion plane_rotation = Quaternion.Euler(-15, 45, 0);
    private void Start() {
		_cached_transform = transform;
        LateUpdate();
		_cached_transform.rotation = plane_rotation;
    }

	private void LateUpdate () {
        _cached_transform.rotation = plane_rotation;
	}
}
