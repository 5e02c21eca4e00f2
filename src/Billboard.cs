/*
 * Turns the object every frame to face the main camera's position.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
	private Transform _cached_transform;

    private void Start() {
		_cached_transform = transform;
    }

	private void Update () {
		_cached_transform.LookAt (Camera.main.transform.position);
	}
}
