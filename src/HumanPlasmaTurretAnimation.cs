/*
 * Halves the stored clip length, so an attack lasts 2 / rate seconds, and it resumes from the
 * current time instead of rewinding.
 */
using UnityEngine;

[RequireComponent (typeof(Animation))]
public class HumanPlasmaTurretAnimation : BuildingAnimation
{
	public override void Awake ()
	{
		base.Awake ();
	    _attack_anim_length /= 2;
	}
	
	
	public override void play_attack(float rate)
	{
		if (chached_animation["attack"] == null)
			return;
		chached_animation.Play("attack");
		chached_animation["attack"].speed = rate * _attack_anim_length;
	}
}
