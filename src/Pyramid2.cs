/*
 * Overrides the shadow hooks with a fixed style, a slightly enlarged footprint and a small offset.
 */
using UnityEngine;

public class Pyramid2 : Pyramid2Base {
	protected override Vector2 shadow_style{get{return new Vector2(1f, 5f);}}
	/// <summary>
	/// The footprint is scaled by 1.11, so a width of 3 cells gives a shadow 3.33 cells wide.
	/// </summary>
	public override Vector3 shadow_size{get{return new Vector3(width * Config.CELL_SIZE * 1.11f, 0, height * Config.CELL_SIZE * 1.11f);}}
	public override Vector2 shadow_margin{get{return new Vector2(-0.05f, 0.05f);}}
}
