/*
 * Registers an optional attack clip under the name attack and plays it at a rate the caller gives.
 */
using UnityEngine;

[RequireComponent (typeof(Animation))]
public class BuildingAnimation : MonoBehaviour
{
	public AnimationClip attack;
	
	protected Animation chached_animation;
	protected float _attack_anim_length;

	public virtual void Awake()
	{
		chached_animation = GetComponent<Animation>();
		if (attack != null)
		{
			chached_animation.AddClip (attack, "attack");
		    _attack_anim_length = attack.length;
		}
		
		chached_animation.Stop();
	}
	
	
	public virtual void play_attack(float rate)
	{
		if (chached_animation["attack"] == null)
			return;
		chached_animation.Play("attack");
		chached_animation["attack"].time = 0;
		// Speed is rate times clip length, so one play takes 1 / rate seconds whatever the clip's
		// length; a rate of 0.5 gives 2 seconds.
		chached_animation["attack"].speed = rate * _attack_anim_length;
	}
    
    public void stop_all() {}
}
