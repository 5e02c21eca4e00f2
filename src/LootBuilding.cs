/*
 * Building holding loot that attackers steal in proportion to the hit points they remove.
 * Remaining loot is passed to update_prefab as a fraction of max capacity. The first theft
 * attaches a floating stolen-money effect, which is reused afterwards.
 */
using UnityEngine;

public class LootBuilding : BuildingBase
{
	public float avaliable_loot = 0.0f; //How much loot we hace to lose
	public float current_capacity = 0.0f; //Current build level capacity
    public float max_capacity = 0.0f; //Max possible loot capacity
	
	MoneyStole _effect;
	
	public virtual int capacity 
	{
		get 
		{
			return base_class.capacity;
		}
	}
	
	///
	/// Calc money stoled on hit
	/// 
	public override void hit (float damage, ObjectBase attacker, DamageType dt) 
	{
		// Hit points are read before the base call, so the damage actually applied, not the raw
		// damage, drives the theft.
		float hit_points = attributes.hitpoints;
		base.hit( damage, attacker, dt ); // Base call
		
		float real_damage = (hit_points - attributes.hitpoints);
		
		float percents = real_damage/attributes.max_hitpoints.value;
		
		// E.g. current_capacity 1000, max hitpoints 500 and 60 hp lost give 0.12, so 120 is
		// stolen; with only 100 left, 100 is stolen and the loot drops to 0.
		float stoled_money = Mathf.Ceil(current_capacity*percents);
		
		if(stoled_money > avaliable_loot)
		{
			stoled_money = avaliable_loot;
			avaliable_loot = 0;
		}
		else
		{
			avaliable_loot = Mathf.Max(0,avaliable_loot - stoled_money);
		}
		
        MonoSingleton<AttackManager>.Instance.steal_loot(stoled_money);
		
		
		if(stoled_money > 0.0f)
		{
			if(_effect == null)
			{
				_effect = ResourcesManager.GetInstatinatedPrefab("Prefubs/Skills/money_stole").GetComponent<MoneyStole>();
				_effect.transform.parent = object_transform;
				_effect.transform.localPosition = Vector3.up*4;
			}
			
			_effect.set_alpha(1);
		}
		
		update_prefab(max_capacity > 0 ? avaliable_loot/max_capacity : 0.0f);
	}
	
	protected virtual void update_prefab(float percents){}
	
	public int money_for_info
	{
		get
		{
			// The user's money scaled by capacity over max money: money 5000, capacity 2000 and
			// max 10000 give 1000.
			return (int)((long)Config.app_user.money*((float)capacity/(long)Config.app_user.max_money));
		}
	}
	
	public void set_loot_capacity(float current, float max)
	{
		current_capacity = current;
		avaliable_loot = current;
        max_capacity = max;
		update_prefab (max_capacity > 0 ? avaliable_loot/max_capacity : 0.0f);
	}

    protected override void play_select_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("select_resource_building", object_transform.position);
    }
}
