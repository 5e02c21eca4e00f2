using UnityEngine;
using System.Collections.Generic;

public class BuffManager : MonoSingleton<BuffManager>
{

	// Buffs
	List<BuffData> _buffs;

	public BuffManager():base()
	{
		_buffs = new List<BuffData>();
	}

	
	public void FixedUpdate () 
	{
		// tick timers for skill effects
		if(_effect_timer < Time.time)
		{
			tick_effects();
			_effect_timer = Time.time + Config.EFFECT_UPDATE_INTERVAL;
		}
	}

	// protected methods
	protected void tick_effects()
	{

		for(int i = _buffs.Count-1; i >= 0; i--)
		{
			_buffs[i].tick();
		}
		
	}

	// public methods

	public void remove_buff(BuffData buff)
	{
		if(_buffs.Contains(buff))
		{
			_buffs.Remove(buff);
			Config.gui_manager.attack_units_panel.remove_buff(buff);
			Config.gui_manager.refresh_gui();
		}

	}

	public bool can_use_scroll(Baseclass scroll)
	{
		// we can only have one instance of a scroll at any given time
		foreach(BuffData buff in _buffs)
		{
			if(object.ReferenceEquals(buff.scroll_class, scroll))
				return false;
		}
		return true;
	}

	public void use_skill_scroll(Baseclass scroll)
	{
	}

	public void apply_effects_to_obj(ObjectBase obj)
	{
		foreach(BuffData buff in _buffs)
		{
			if(is_valid_target(obj, buff.effect.caster_player, buff.effect.target))
			{
				obj.add_effect(buff.effect.make_copy());
			}
		}
	}

	private bool is_valid_target(ObjectBase obj, int player, int target_mask = -1)
	{
		return (obj != null && ((int)obj.object_mask(player) & (int)(target_mask)) > 0); 
	}
	
	// add effect to object
	public void apply_new_effect(ISkillEffect effect)
	{
		// apply this to all units on board
		// get all objects that match the target filter
		foreach(ObjectBase obj in Config.object_manager.all())
		{
			// act only on units that can be targeted
			if(is_valid_target(obj, effect.caster_player, effect.target))
			{
				obj.add_effect(effect.make_copy());
			}
		}
	}

	public void remove_attack_buffs()
	{
		for(int i = _buffs.Count-1; i >= 0; i--)
		{
			if(_buffs[i].scroll_class.get_param<string>("_type") == ItemsManager.ScrollType.attacking.ToString())
				_buffs.RemoveAt(i);
		}
	}

	// fields
	float _effect_timer;
	
}
