/*
 * Keeps a count of stored charges in `output`: each shot spends one, and the player refills them
 * through queued "charge" commands. When such a command runs, `process_local_charge` checks it
 * against capacity and cost before the count grows. Charges still waiting in the request queue
 * count toward the cage being full, so the charge buttons and `CanCharge` already account for
 * pending refills. Every tick shows a recharge icon while the turret is empty.
 */
using UnityEngine;
using System.Collections;

public class ChargableTurretBase : GunTurretBase
{
	GameObject recharge_icon;
	
	protected override ProjectileBase spawn_bullet(ObjectBase target, Vector3 fake_target, ObjectBase.DamageType dt)
	{
		// The charge is spent before the base spawns the bullet; `use_charge` only lowers `output`
		// while it is positive, so this method still spawns the bullet when `output` is already
		// zero.
		use_charge();
		return base.spawn_bullet(target, fake_target, dt);
	}
	
	protected virtual void use_charge()
	{
		if(output > 0)
		{
			output--;
			update_prefab();
			// The new count is reported to `ChargeManager` after the prefab is updated.
			ChargeManager.update_charge(id, output);
		}
	}
	
	protected virtual void update_prefab(){	}
	
	public override void from_json_data(Hashtable data)
	{
		base.from_json_data(data);
		// Refreshes the visuals once `output` has been loaded from the JSON.
		update_prefab();
	}
	
	public void TryCharge(bool full_charge = false)
	{
		if(CanCharge)
		{
			Config.request_queue.add_queued_command(
				"charge",
				new Hashtable(){
					{"object_id", id},
					{"count", full_charge ? AvailableNumberToCharge:1}},
				null);
		}
	}
	
	protected override void update_on_upgrade (Hashtable data, Baseclass new_class)
	{
		// After an upgrade the turret is stored as full at the new class's capacity.
		data["output"] = new_class.capacity;
	}
	
	public override Hashtable process_local_charge(Hashtable json, RequestData request_data)
	{
		int count = (int)request_data.data["count"];
		
		// A request that would overflow capacity is skipped and nothing is charged.
		if(output + count > base_class.capacity)
		{
			request_data.skip();
			return null;
		}
		
		Hashtable new_json;
		// When `process_reward` returns null, the errors it wrote into `new_json` are reported and
		// the request is dropped.
		if(Config.reward_manager.process_reward("charge", base_class.costs, json, out new_json, count)==null)
		{
			Config.reward_manager.process_errors(new_json, request_data);
			request_data.skip();
			return null;
		}
		
		// The snapshot is taken before `output` grows, so its "output" entry is overwritten with
		// the new total.
		Hashtable data = to_json_data();
		output += count;
		data["output"] = (int)output;
		return data;
	}
	
	public override bool execute_tool ()
	{
		bool  executed = base.execute_tool ();
		if(executed)
		{
			if(CanCharge)
			{
				AddChargeButtonToMenu();
				if(base_class.capacity > 1)
					AddChargeFullButtonToMenu();
			}
		}
		return executed;
	}
	
	private void AddChargeButtonToMenu()
	{
		var drops = Config.reward_manager.get_drop("charge", base_class.costs, 1);
		// The drop table lists money as a negative amount, so it is negated to give a positive
		// price for the button.
		var price = -(int)drops["money"];
		_current_menu.add_charge_button(price);
	}
	
	private void AddChargeFullButtonToMenu()
	{
		var drops = Config.reward_manager.get_drop("charge", base_class.costs, AvailableNumberToCharge);
		var price = -(int)drops["money"];
		_current_menu.add_charge_full_button(price);
	}
	
	private int ChargesInQueueNumber
	{
		 get
		 {
			var number = 0;
			// Adds up the "count" of every queued "charge" command whose "object_id" is this
			// turret.
			Config.request_queue.with_commands("charge", r => {
				if(id == (int)r.data["object_id"])
					number += (int)r.data["count"];
			});
			return number;
		 }
	}
	
	public bool CanCharge
	{
		 get
		 {
			return !is_upgrading && !IsCageFull;
		}
	}
	
	public bool IsCageFull
	{
		 get
		 {
			return output + ChargesInQueueNumber >= base_class.capacity;
		 }
	}
	
	public bool IsCageEmpty
	{
		 get
		 {
			return output <= 0;
		 }
	}
	
	public override bool disable_ai
	{
		 get
		 {
			return IsCageEmpty;
		 }
	}
	
	public int AvailableNumberToCharge
	{
		get
		{
			return base_class.capacity - output - ChargesInQueueNumber;
		}
	}
	protected override void tick()
	{
		base.tick();
		if(ShouldShowRechargeIcon)
			ShowRechargeIcon();
		else
			HideRechargeIcon();
	}
	public void ShowRechargeIcon()
	{
		if(recharge_icon == null)
			recharge_icon = Config.gui_manager.add_recharge_icon_for_object(this);
		if(!recharge_icon.activeSelf)
			recharge_icon.SetActive(true);
	}
	private void HideRechargeIcon()
	{
		if(recharge_icon != null && recharge_icon.activeSelf)
			recharge_icon.SetActive(false);
	}
	public bool ShouldShowRechargeIcon
	{
		get
		{
			// An object with id -1 never shows the icon, nor does one that is upgrading.
			return id != -1 && !is_upgrading && IsCageEmpty;
		}
	}
}
