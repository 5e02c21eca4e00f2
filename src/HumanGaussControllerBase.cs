/*
 * Gauss turret that shows its remaining shots as a fill level on the "led" material. Each shot
 * spawns a beam effect stretched toward the target alongside the base projectile. In PvP battles,
 * destroying it is reported to the quest system.
 */
using UnityEngine;

public class HumanGaussControllerBase : ChargableTurretBase
{
	Material _charge_material;
	
	public override void on_materials_loaded ()
	{
		base.on_materials_loaded();
		var led = _prefab.Find("tower/bare/turret/led");
		
		// Without the led child the material stays null, and update_prefab then does nothing.
		if(led)
		{
			_charge_material = led.renderer.material;
			update_prefab();	
		}
		else
		{
			Debug.LogWarning("Something wrong with gaus turret");
		}
	}
	
	public override void attack_destroy()
	{
		base.attack_destroy();
		// The quest event is tagged with the turret's own class tag.
		if(Config.mode == StageMode.MODE_PVP_BATTLE)
			QuestManager.add_event("destroy", base_class.tag, 1);
	}
	
	protected	override	void	update_prefab ()
	{
		if(_charge_material)
		{
			// Each missing shot lowers the fill by 0.2 at capacity 5, by 0.14 at 7 and otherwise
			// by 0.1; e.g. capacity 5 with output 3 gives 1 - 2 * 0.2 + 0.01 = 0.61.
			float percentPerBullet = base_class.capacity == 5 ? 0.2f : base_class.capacity == 7 ? 0.14f : 0.1f;
			float level = 1.0f - (base_class.capacity - (int)output)*percentPerBullet + 0.01f;
			_charge_material.SetFloat("_Fill", level);
		}
	}
	
	public override float attack_delay { get { return 0.1f; } }
	
	public override void play_attack_sound()
	{
		MonoSingleton<SoundManager>.Instance.play("attack_human_gauss", object_transform.position);
	}
	
	protected override void start_attack_animation ()
	{
		if(_animation_controler != null)
		{
			_animation_controler.play_attack(1.0f);
		}
	}
	
	public override string projectile_path { get { return "Prefubs/Projectiles/human_gauss_projectile"; } }
	
	protected override ProjectileBase spawn_bullet(ObjectBase target, Vector3 fake_target, ObjectBase.DamageType dt)
	{
		var result = base.spawn_bullet(target, fake_target, dt);
		
		// With no target object, the beam aims at fake_target.
		var targetPos = target ? target.object_transform.position : fake_target;
		
		AutoDestroyEffect gaussBeamEffect = MonoSingleton<EffectsManager>.Instance.spawn_effect(projectile_path,1.5f);
		gaussBeamEffect.cachedTransform.position = gun.position;
		gaussBeamEffect.cachedTransform.LookAt(targetPos);
		// The beam's z scale is the distance divided by 18, so a target 36 units away gets scale
		// 2.
		gaussBeamEffect.cachedTransform.localScale = new Vector3(1f,1f,(targetPos - gun.position).magnitude/18f);
		
		return result;
	}
	
	
	public override Vector3 shadow_size
	{
		get
		{
			return new Vector3(
				width*Config.CELL_SIZE*1.2f,
				0.0f,
				height*Config.CELL_SIZE*1.2f
			);
		}
	}
	
	public override Vector2 shadow_margin 
	{ 
		get 
		{ 
			return new Vector2(2.5f,0.0f); 
		} 
	}
}
