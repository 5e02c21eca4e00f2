/*
 * A Field whose Start skips the base Start and disables itself.
 */
using UnityEngine;

public class EditorField : Field {
	protected override void Start () {
		enabled = false;
	}
	
}
