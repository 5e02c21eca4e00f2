/*
 * A one-shot trap that stays hidden from non-player users until triggered. start_attack_animation
 * spends a charge, shows the trap and starts a one-second countdown in FixedUpdate. When the
 * countdown ends, Explode passes the opposing player's layer mask to LookupTargetsAndFire and
 * hides the model. Subclasses supply the target search and the effect, and replay events 15 and 6
 * reproduce the reveal and the explosion without a new search.
 */
using UnityEngine;

public class TrapControllerBase : ChargableTurretBase
{
	protected enum AttackState
	{
		LOAD,
		INITIAL,
		EXPLODE,
		DONE
	}

	protected AttackState m_state;

	private float _explode_timer;

	public override int object_mask(int caster_player)
	{
		if(player != caster_player)
			return 256;
		return 0;
	}

	public override bool is_hidden()
	{
		// Hidden only in INITIAL, and only when Config.is_player_user() is false.
		return !Config.is_player_user() && m_state == AttackState.INITIAL;
	}

	public override float attack_delay
	{
		get { return 1f; }
	}

	protected override Vector2 substrate_style
	{
		get { return BuildingShadowManager.NONE; }
	}
	
	protected override Vector2 shadow_style
	{
		get { return BuildingShadowManager.NONE; }
	}

    public override bool is_natural
    {
        get { return true; }
    }

	protected virtual void PlaceEffectAt(Vector3 position) { }

	protected override void start_attack_animation()
	{
        use_charge();

		stop_attack();
		m_state = AttackState.EXPLODE;
		_explode_timer = attack_delay;
		MonoSingleton<ReplayManager>.Instance.register_object_replay(this);
		records_event(new ReplayEvent(15, null));

		Show();
	}


	public override void on_prefab_loaded ()
	{
		base.on_prefab_loaded ();
		m_state = AttackState.INITIAL;
		_prefab.gameObject.SetActive(!is_hidden());
	}

	protected override void FixedUpdate()
	{
		base.FixedUpdate();
		if(m_state == AttackState.EXPLODE)
		{
			// Time.deltaTime inside FixedUpdate gives the fixed step, so the delay counts down in
			// physics steps.
			_explode_timer -= Time.deltaTime;
			if(_explode_timer <= 0)
			{
				// DONE is set first so the explosion runs once.
				m_state = AttackState.DONE;
				Explode();
			}
		}
	}

	protected virtual void Explode()
	{
		records_event(new ReplayEvent(6, "explode"));

		// Relies on player being 0 or 1, so that the mask selects the other player's layer.
		int pmask = (1 << Config.PLAYER_LAYERS[1 - player]);

		LookupTargetsAndFire(pmask);

        PlaceEffectAt(object_transform.position);
        _prefab.gameObject.SetActive(false);

	}

	protected virtual void LookupTargetsAndFire(int mask) {}

	protected virtual void Show()
	{
		_prefab.gameObject.SetActive(true);
	}

	// Replay

	public override void play_event(ReplayEvent ev)
	{
		switch(ev.type)
		{
		case 15:
			base.play_event(ev);
			Show();
			break;
			
		case 6:
			switch(ev.value_s)
			{
			case "explode":
				PlaceEffectAt(object_transform.position);
				_prefab.gameObject.SetActive(false);
				break;
			}
			break;
			
		default:
			base.play_event(ev);
			break;
		}
	}

	public override void add_collider()
	{
		var coll = base.gameObject.AddComponent<BoxCollider>();
		// The footprint is the cell size times width and height minus padding, one cell tall, and
		// raised half a cell so it rests on the ground.
		coll.size = new Vector3( Config.CELL_SIZE * base_class.width - bounds_padding, Config.CELL_SIZE,
			Config.CELL_SIZE * base_class.height - bounds_padding );
		coll.center = new Vector3(0, .5f * Config.CELL_SIZE, 0);
	}

    public override void hit(float damage, ObjectBase attacker, DamageType dt = DamageType.NORMAL)
    {
        // Any hit makes the trap destroy itself, whatever the damage.
        suicide();
        spawn_smoke();
    }
}
