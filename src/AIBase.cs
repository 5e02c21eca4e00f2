/*
 * Base class for the per-object AI controllers. The owner calls FixedUpdate on every physics step,
 * and tick limits real decisions to one update_ai call per Config.AI_UPDATE_INTERVAL seconds,
 * skipping it while the object is bashed. Subclasses override tick, update_ai and the target
 * properties. The base versions hold no target and only recompute the enemy and friendly layer
 * masks from the owner's player index.
 */
using UnityEngine;

public class AIBase
{
	protected ObjectBase _object;

	protected int _enemy_layer_mask;

	protected int _friendly_layer_mask;

	private ObjectBase _current_target;

	private ObjectBase _primary_target;

	protected float _ai_timer;

	private bool _enabled;

	public virtual bool enabled
	{
		get
		{
			return this._enabled;
		}
		set
		{
			this._enabled = value;
		}
	}

	public AIBase(ObjectBase obj)
	{
		this._object = obj;
		this.enabled = true;
	}

	public void FixedUpdate()
	{
		if (this.enabled)
		{
			this.tick();
		}
	}

	protected virtual void tick()
	{
		// _ai_timer starts at 0, so the first tick runs update_ai at once. The timer still
		// advances while the object is bashed, so a bashed object waits a full interval before its
		// next decision.
		if (this._ai_timer < Time.time)
		{
			this._ai_timer = Time.time + Config.AI_UPDATE_INTERVAL;
			if (!this._object.is_bashed)
			{
				this.update_ai();
			}
		}
	}

	public virtual void update_ai()
	{
		this.update_masks();
	}

	protected void update_masks()
	{
		// The other player's index is 1 - player, so this assumes player is 0 or 1: for player 0
		// the enemy layer is Config.PLAYER_LAYERS[1] and the friendly layer is PLAYER_LAYERS[0].
		this._enemy_layer_mask = 1 << Config.PLAYER_LAYERS[1 - this._object.player];
		this._friendly_layer_mask = 1 << Config.PLAYER_LAYERS[this._object.player];
	}

	public virtual void on_attacked(float damage, ObjectBase attacker)
	{
	}

	protected virtual bool is_valid_target_for_attack(ObjectBase target)
	{
		// A target has to exist, be alive, be visible and belong to the other player. Subclasses
		// extend these rules or replace them.
		return target != null && !target.is_dead && !target.is_invisible && target.player != this._object.player;
	}

	public virtual void set_force_target(ObjectBase new_target, bool set_pos = false)
	{
	}

	public virtual void call_help(ObjectBase attacker)
	{
	}

	public virtual bool have_target()
	{
		return this.current_target != null;
	}

	public virtual bool can_attack
	{
		get
		{
			return true;
		}
	}

	public virtual ObjectBase primary_target
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public virtual ObjectBase current_target
	{
		get
		{
			return null;
		}
		set
		{
		}
	}
}
