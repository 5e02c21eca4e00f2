/*
 * Drives a legacy Animation component for units. Awake registers each assigned clip under a fixed
 * name, and the play methods cross-fade to those clips while the _casting and _dead flags block
 * conflicting requests. Most play methods report the change to on_change with a command name and
 * rate, so listeners can mirror it.
 */
using UnityEngine;
using System.Collections;

public delegate void AnimationChangeDelegate(string cmd, float rate);
[RequireComponent (typeof(Animation))]
public class UnitAnimation : MonoBehaviour
{
	public AnimationClip idle;
	public AnimationClip walk;
	public AnimationClip[] attack;
	public AnimationClip die;
	public AnimationClip cast;
	public AnimationClip death_idle;
	
	public float walk_speed_modifier = 1.0f;
	public float cross_fade = 0.2f;
    protected Animation chached_animation;
	protected bool _casting;
	protected bool _dead;

	public AnimationChangeDelegate on_change;
	
	public virtual void Awake()
	{
		chached_animation = GetComponent<Animation>();
		if (walk != null)
			chached_animation.AddClip(walk, "walk");
		
		if (attack!=null && attack.Length>0)
		{
			// Attack clips are named attack0, attack1 and so on, which matches the names
			// play_attack builds.
			for(int i=0; i<attack.Length; i++)
				chached_animation.AddClip(attack[i], "attack"+i);
		}
		
		if (die != null)
			chached_animation.AddClip(die, "die");
			
		if (death_idle != null)
			chached_animation.AddClip(death_idle, "death_idle");
			
		
		if (cast != null)
			chached_animation.AddClip (cast, "cast");	
					
		// Idle is registered last and started at once, so a unit with an idle clip begins idling
		// in Awake.
		if (idle != null)
		{
			chached_animation.AddClip(idle, "idle");
			chached_animation.Play("idle");
		}
		
	}
    public virtual void play_attack(float rate)
    {
        if (_dead || attack.Length == 0)
            return;

        // With three clips, the pick is attack0, attack1 or attack2. Speed is rate times length,
        // so each swing lasts 1 / rate seconds.
        var name = "attack" + Random.Range(0, attack.Length);

        chached_animation.CrossFade(name, cross_fade);
        chached_animation[name].speed = rate * chached_animation[name].length;

        if (on_change != null) 
            on_change("attack", rate);
    }
	
	
	public virtual void play_cast()
	{
		if (_dead || chached_animation["cast"] == null) return;
		
		_casting = true;
		chached_animation.CrossFade("cast", cross_fade);
		// Cast always runs at twice its length per second, so it lasts half a second.
		chached_animation["cast"].speed = 2*chached_animation["cast"].length;
		
		if (on_change!=null) on_change("cast", 1);
	}
	
	public void stop_cast()
	{
		// Walking stays blocked from play_cast until this is called.
		_casting = false;
		if (on_change!=null) on_change("stop_cast", 1);
	}
	
	public virtual void play_walk(float walk_speed)
	{
		if (_casting || _dead || chached_animation["walk"] == null) return;
		
		chached_animation.CrossFade("walk", cross_fade);
		chached_animation["walk"].speed = walk_speed * walk_speed_modifier;
		
		if (on_change!=null) on_change("walk", 1);
	}
	
	public void play_die()
	{
		// _dead is set before the clip check, so even a unit with no die clip stops accepting
		// attack, cast, walk and idle requests.
		_dead = true;
		
		if (chached_animation["die"] == null) return;
		
		chached_animation.CrossFade("die", cross_fade);
		if (on_change!=null) on_change("die", 1);
	}

	public void play_queued(string name)
	{
		if (chached_animation[name] == null) return;
		
		chached_animation.CrossFadeQueued(name, cross_fade);
		if (on_change!=null) on_change(name, 1);
	}

	/// <summary>
	/// play and play_delayed skip both the _dead check and the on_change notification.
	/// </summary>
	public void play( string name )
	{
		chached_animation.CrossFade(name, cross_fade);
	}

	public void play_delayed( string name, float delay  )
	{
		StartCoroutine(play_delayed_enumerator(name, delay));
	}

	IEnumerator play_delayed_enumerator( string name, float delay )
	{
		yield return new WaitForSeconds(delay);
		chached_animation.CrossFade(name, cross_fade);
	}
	
	
	public virtual void play_idle()
	{
		if (_dead)
			return;

        if (chached_animation["idle"] == null)
        {
            // zeroify
            chached_animation.Stop();
        }
        else
        {
            chached_animation.CrossFade("idle", cross_fade);
        }

        if (on_change != null) 
            on_change("idle", 1);
	}
}
