/*
 * Adds a deployed mode to unit animation. After play_deploy, idle, walk and cast requests are
 * ignored, and attacks pick from the deployed_attack clips instead of the normal ones.
 */
using UnityEngine;

public class TankAnimation : UnitAnimation
{
	public AnimationClip deploy;
	public AnimationClip deploy_idle;
	public AnimationClip[] deployed_attack;
	
	private bool deployed;

	public override void Awake()
	{
		base.Awake ();
		// deploy and deploy_idle are registered unconditionally, unlike the optional
		// deployed_attack clips.
		chached_animation.AddClip(deploy, "deploy");
		chached_animation.AddClip(deploy_idle, "deploy_idle");
		
		if (deployed_attack!=null && deployed_attack.Length>0)
		{
			for(int i=0; i<deployed_attack.Length; i++)
				chached_animation.AddClip(deployed_attack[i], "deployed_attack"+i);
		}
	}
	
	public void play_deploy(float casting_time)
	{
		// Nothing in this class clears deployed, so the tank stays in deployed mode once it is
		// set.
		deployed = true;
		chached_animation.Play("deploy");	
		
		if (on_change!=null) on_change("deploy", 1);		
	}
	
	public override void play_idle()
	{	
		if (deployed) return;
		base.play_idle();
	}
	
	public override void play_walk(float speed)
	{
		if (deployed) return;
		base.play_walk(speed);
	}
	
	public override void play_cast()
	{
		if (deployed) return;
		base.play_cast();
	}
	
	public override void play_attack(float rate)
	{
        if (!deployed) { base.play_attack(rate); return; }
        if (_dead || deployed_attack == null || deployed_attack.Length == 0) return;
        // Names run from deployed_attack0 to deployed_attack(Length-1), because the integer
        // Random.Range excludes its upper bound.
        var name = "deployed_attack" + Random.Range(0, deployed_attack.Length);

		chached_animation.CrossFade(name, cross_fade);
		chached_animation[name].speed = rate * chached_animation[name].length;
		
		if (on_change!=null) on_change("attack", rate);		
	}
}
