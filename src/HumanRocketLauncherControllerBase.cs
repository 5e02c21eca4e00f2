/*
 * Rocket launcher turret driven by an artillery AI that cycles its muzzles through every direct
 * child of the tower. During replay, attack events spawn a rocket effect aimed at the recorded
 * position. The rocket is set up with the base class damage, area and projectile speed.
 */
using UnityEngine;
using System.Collections.Generic;

public class HumanRocketLauncherControllerBase : GunTurretBase
{
	const sbyte ATTACK_CONTROLLED_UNIT_EVENT = 10;
	
	int gun_index;
	
	List < Transform >	guns = new List<Transform>();
	
	protected override void init_ai ()
	{
		_ai = new ArtilleryAI(this);
	}
	
	public override void on_prefab_loaded ()
	{
		base.on_prefab_loaded();
		// Enumerating a Transform yields its direct children, and each one becomes a muzzle.
		foreach(Transform t in _tower)
			guns.Add(t);
	}
	
	bool _replay_attack_phase = false;
	
	void spawn_rocket (Vector3 targetPosition)
	{			
		AutoDestroyEffect bullet = MonoSingleton<EffectsManager>.Instance.spawn_effect(projectile_path, base_class.projectile_speed);
		bullet.cachedTransform.position = gun.position;
		
		var rl_bullet = bullet.GetComponent<RocketLauncherProjectile>();
		rl_bullet.attacker = this;
		rl_bullet.set_target_position(targetPosition);
		rl_bullet.speed = base_class.projectile_speed;
		
		rl_bullet.damage = base_class.damage;
		rl_bullet.aoe = base_class.attack_aoe;
	}
	
	public override void play_attack_sound()
	{
		MonoSingleton<SoundManager>.Instance.play("attack_rocket_launcher", object_transform.position);
	}
	
	public override string projectile_path { get { return "Prefubs/Projectiles/rocket_launch_projectile"; } }
	public override Transform gun
	{
		get
		{
			// Every read advances the index, so with three muzzles successive reads give 1, 2, 0.
			// At least one child is required, since the modulo divides by Count.
			gun_index = (gun_index + 1)%guns.Count;
			return guns[gun_index];
		}
	}
	
	public override	float attack_delay { get { return 0.0f; } }
	
	public override void play_event(ReplayEvent ev)
	{
		switch (ev.type) {
		case ATTACK_CONTROLLED_UNIT_EVENT:
			
			_replay_idle = false;
			_replay_target = ev.value_v;
			spawn_rocket(ev.value_v);
			
			// Returns without calling the base handler, unlike other event types.
			return;
		}
		base.play_event(ev);  
	}
	
	protected override Vector2 shadow_style {
		get {
			return BuildingShadowManager.DEFAULT_SHADOW;
		}
	}
	
	public override Vector3 shadow_size {
		get {
			return new Vector3(
				width*Config.CELL_SIZE*1.1f,
				0.0f,
				height*Config.CELL_SIZE*1.1f
			);
		}
	}
}
