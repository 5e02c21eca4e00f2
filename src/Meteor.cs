/*
 * Overrides the shadow hooks to give meteors an enlarged footprint, a fixed style and an offset.
 */
using UnityEngine;

public class Meteor : MeteorBase {
	protected override Vector2 shadow_style{get{return new Vector2(3f, 5f);}}
	/// <summary>
	/// The footprint is scaled by 1.4, so a width of 2 cells gives a shadow 2.8 cells wide.
	/// </summary>
	public override Vector3 shadow_size{get{return new Vector3(width * Config.CELL_SIZE * 1.4f, 0, height * Config.CELL_SIZE * 1.4f);}}
	public override Vector2 shadow_margin{get{return new Vector2(-0.3f, -0.2f);}}
}
