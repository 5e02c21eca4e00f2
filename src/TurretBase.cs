/*
 * Turret building that creates its AI on first setup (not during upgrades or replays) and fires
 * from its gun transform. With a projectile speed it spawns a projectile effect plus a muzzle
 * flash and an optional jittered tracer trail; with zero speed it defers to the base attack.
 * Selecting it shows range rings and deselecting removes them. It also drives the attack animation
 * and chooses layer masks by owner.
 */
using UnityEngine;

public class TurretBase : BuildingBase
{
	private static float _m_lerperMoveSpeed = 15f;
	private static float _m_angleJitterAmount = 5f;
	
	protected BuildingAnimation _animation_controler;
	protected string muzzle_path;
	
	// init
	public override void on_init()
    {	
		base.on_init();
		
		// Upgrades and replays skip this, so `_ai` keeps whatever it held before.
		if (!is_upgrading && !_replay_mode)
		{
        	init_ai();
		}
		// Copied after base setup so that `spawn_muzzleflash` can read it; an empty path means no
		// flash.
		muzzle_path = base_class.muzzle_path;
    }
	
	protected virtual void init_ai()
	{
		_ai = new TurretAI(this);
	}
	
	// gun
	protected UnityEngine.Transform _gun;
	public virtual UnityEngine.Transform gun
	{
		get
		{
			return _gun;
		}
	}
	
	public virtual string projectile_path
	{
		get
		{
			return "Prefubs/Projectiles/test_projectile";
    	}
    }
	
	// This is called when we are spawned in and the prefab has been set
	// Every object should have their own version of this, for doing initial setup from the prefab components
	public override void on_prefab_loaded()
	{
		// Assigned before the base call, so the default gun is the whole object; subclasses can
		// override `gun` to use a barrel.
		_gun = object_transform;
		
		base.on_prefab_loaded();
		
		_animation_controler = _prefab.GetComponent<BuildingAnimation>();
	}
	
	// attack
	protected override ProjectileBase spawn_bullet(ObjectBase target, Vector3 fake_target, ObjectBase.DamageType dt = ObjectBase.DamageType.NORMAL)
	{
		// Without a live target the trail aims at the fake position.
		Vector3 target_pos = target == null ? fake_target : target.transform.position;
		
		ProjectileBase proj = null;
        Transform current_gun = gun;
		
		// Zero speed means the base handles the hit; `proj` stays null and is returned as null.
		if (attributes.projectile_speed == 0)
		{
			base.spawn_bullet(target, fake_target, dt);
			
		} else
		{
	        AutoDestroyEffect aef = MonoSingleton<EffectsManager>.Instance.spawn_effect(projectile_path, 15);
	        aef.cachedTransform.position = current_gun.position;
			
			// Falls back to adding a bare ProjectileBase if the effect prefab has none.
			proj = aef.GetComponent<ProjectileBase>();
	        if (!proj)
			{
	            proj = aef.gameObject.AddComponent<ProjectileBase>();
	        }
	        proj.target = target;
	        proj.set_target_position(fake_target);
	        proj.attacker = this;
	        proj.damage = attributes.damage.value;
	        proj.speed = attributes.projectile_speed;
	        proj.aoe = attributes.attack_aoe.value;
		}
		
        spawn_muzzleflash(current_gun);
		
		if (!string.IsNullOrEmpty(base_class.trail_path))
		{
			AutoDestroyEffect aef2 = MonoSingleton<EffectsManager>.Instance.spawn_effect(base_class.trail_path, 1);
			aef2.cachedTransform.position = current_gun.position;
			// The yaw faces from the target toward the gun. Then each axis gets `(Random.value -
			// Random.value) * 5`, a tilt of at most ±5 degrees.
			aef2.cachedTransform.rotation = Quaternion.Euler(0, Quaternion.LookRotation(aef2.cachedTransform.position - target_pos).eulerAngles.y, 0) 
									  * Quaternion.Euler( new Vector3(
													Random.value - Random.value,
													Random.value - Random.value,
													Random.value - Random.value) * _m_angleJitterAmount);
			
			PointLerp lerper = null;
			if ((lerper = aef2.GetComponent<PointLerp>()) == null)
			{
				lerper = aef2.cachedGameObject.AddComponent<PointLerp>();
			}
			lerper.ManualStart();
			lerper.MoveSpeed = _m_lerperMoveSpeed;
			// The rotation faces away from the target, so `Vector3.back` points at it. With the
			// gun 10 units away, the trail ends about 10 units out along the jittered direction,
			// near the target.
			lerper.EndPos = (aef2.cachedTransform.rotation
											   * Vector3.back
											   * Vector3.Distance(aef2.cachedTransform.position, target_pos)
											   + aef2.cachedTransform.position);
		}
		
		return proj;
	}
	
	protected virtual void spawn_muzzleflash(UnityEngine.Transform current_gun)
	{
		if (!string.IsNullOrEmpty(muzzle_path))
        {
            AutoDestroyEffect mf = MonoSingleton<EffectsManager>.Instance.spawn_effect(muzzle_path, muzzle_destroy_time);;
            mf.cachedTransform.position = current_gun.position;
            mf.cachedTransform.rotation = current_gun.rotation;
        }
	}
	
	protected virtual float muzzle_destroy_time
	{
		get
		{
			return 0.05f;
		}
	}
	
	// defending
	public override void on_select(BaseTool tool)
    {
        base.on_select(tool);
		
		// Old rings are removed first so repeated selects don't stack copies.
		if (_range_highlight) {
			GameObject.DestroyImmediate(_range_highlight);
		}
		if (_safety_range_highlight) {
			GameObject.DestroyImmediate(_safety_range_highlight);
		}
		
		// Rings appear only for ranges above one cell. The scale is the diameter, so a range of 6
		// gives 12 on x and z.
		if (attributes.range.value > Config.CELL_SIZE) {
	        _range_highlight = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/object_radius");
	        _range_highlight.transform.parent = transform;
	        _range_highlight.transform.localPosition = Vector3.zero;
	        _range_highlight.transform.localScale = new Vector3(attributes.range.value*2, 1, attributes.range.value*2);
		}
		
		if (attributes.safety_range.value > Config.CELL_SIZE) {
	        _safety_range_highlight = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/artillery_safe_radius");
	        _safety_range_highlight.transform.parent = transform;
	        _safety_range_highlight.transform.localPosition = Vector3.zero;
	        _safety_range_highlight.transform.localScale = new Vector3(attributes.safety_range.value*2, 1, attributes.safety_range.value*2);
		}
    }
	
	/// <summary>
	/// Both rings are destroyed here, so none outlive the selection.
	/// </summary>
	public override void on_deselect(BaseTool tool)
    {
        base.on_deselect(tool);
		if (_range_highlight) {
			GameObject.DestroyImmediate(_range_highlight);
		}
		if (_safety_range_highlight) {
			GameObject.DestroyImmediate(_safety_range_highlight);
		}
		
    }
	
	// animation
	protected override void start_attack_animation()
	{
		if (_animation_controler != null)
		{
			// The attack rate is passed on so the animation can match the firing speed.
			_animation_controler.play_attack(attributes.attack_rate.value);
		}
	}
	
	/// <summary>
	/// Only the animation is stopped; the base `stop_attack` is not called.
	/// </summary>
	public override void stop_attack()
    {
   		if (_animation_controler != null)
		{
			_animation_controler.stop_all();
		}
    }
	
	// masks
	public override int object_mask(int caster_player)
	{
		// building
		if (player != caster_player)
		{
			return (int)GameLayers.LAYERSET_DAMAGEABLE;
		}
		
		return (int)GameLayers.BUILDING;
	}
	
	protected override Vector2 shadow_style
	{
        get
        {
            return BuildingShadowManager.DEFAULT_CONE;
        }
    }
	
	// shadow
	public override Vector3 shadow_size
    {
        get
        {
            float scale = base_class.scale;
			
            // The footprint is the cell size times the building scale, so width 2 at scale 1 gives
            // `2 * CELL_SIZE`; the height stays 0.
            return new Vector3(width*Config.CELL_SIZE* 1 * scale,
                               0,
                               height*Config.CELL_SIZE* 1 * scale);
        }
    }
	
	public override Vector2 shadow_margin
    {
        get
        {
            return new Vector2(0.7f, -0.7f);
        }
    }
	
	// player notifications
	protected override void play_select_sound()
	{
		// The sound plays at the turret's position.
		MonoSingleton<SoundManager>.Instance.play("select_turrets", object_transform.position);
	}
}
