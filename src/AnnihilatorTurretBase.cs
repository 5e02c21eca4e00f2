/*
 * Turns a gun turret into a laser turret whose damage ramps up while it keeps firing at one
 * target. look_at aims and stretches the beam. spawn_bullet counts consecutive shots at the AI's
 * current target, and the damage_multipler setter pushes each new value into attributes and into
 * the beam's alpha. The beam is loaded in on_prefab_loaded, so that must run before look_at or
 * stop_attack. Hiding the beam is recorded for replay as event type 6.
 */
using UnityEngine;

public class AnnihilatorTurretBase : GunTurretBase
{
	private Transform _laser;
	private GameObject _laser_go;
    private Material _laser_mat;
	
	private int _attack_cnt = 0;
	private ObjectBase _old_target = null;

    private float _damage_multiplier = 1.0f;

    protected override void init_ai()
    {
        _ai = new AnnihilatorAI(this);
    }

    public override void look_at( ObjectBase target )
    {
        base.look_at( target );
        laser_to(target.model_center);
    }

    private void laser_to(Vector3 target)
    {
        if (_laser)
        {
            _laser.gameObject.SetActive(true);

            float distance = Vector3.Distance(target, gun.position);
            Vector3 scale = _laser.localScale;
            // The beam's z scale is 0.058 times the distance, so a target 20 units away gives
            // 1.16.
            scale.z = distance * 0.058f;
            _laser.localScale = scale;
            _laser.LookAt(target);
        }
    }

    public override void stop_attack()
    {
        if (_laser_go.activeSelf)
        {
            _laser_go.SetActive(false);
			records_event(new ReplayEvent(6, "stop_attack"));
        }
    }

    protected override ProjectileBase spawn_bullet(ObjectBase target, Vector3 fake_target, DamageType dt)
    {
        ProjectileBase bullet = base.spawn_bullet(target, Vector3.zero, dt);

        // With no target, the beam only points at fake_target and the ramp counters are left
        // alone.
        if (!target)
        {
            laser_to(fake_target);

            return bullet;
        }

        if (_old_target == _ai.current_target)
        {
            _attack_cnt++;

            // A change of target resets the count and the multiplier. On the same target, the 9th,
            // 17th, 25th, 33rd and 41st shots double it through 2, 4, 8, 16 and 32, and after that
            // the < 32 check stops any further growth.
            if (_attack_cnt % 8 == 0 && damage_multipler < 32)
            {
                damage_multipler *= 2;
                Config.gui_manager.spawn_float_text_world("x" + _damage_multiplier, object_transform.position, Color.red, 16);
            }
        }
        else
        {
            _attack_cnt = 0;
            damage_multipler = 1.0f;
            _old_target = _ai.current_target;
        }

        return bullet;
    }

    public override void on_prefab_loaded()
    {
        base.on_prefab_loaded();
        _laser = load_laser();
        _laser.parent = _gun;
        _laser.localPosition = Vector3.zero;
        _laser_go = _laser.gameObject;
        _laser_mat = _laser.renderer.material;
        _laser_go.SetActive(false);
    }

    public virtual Transform load_laser()
    {
        return ResourcesManager.GetInstatinatedPrefab("Prefubs/Projectiles/human_blaster_beam").transform;
    }

    protected float damage_multipler
    {
        get
        {
            return _damage_multiplier;
        }
        set
        {
            _damage_multiplier = value;
            // attributes hold only the bonus above base, so a multiplier of 4 is stored as 3
            // before recalc. The alpha becomes sqrt(4)/2.5 = 0.8.
            attributes.damage.multiplier = _damage_multiplier - 1.0f;
            attributes.recalc();
            if (_laser_mat)
            {
                _laser_mat.SetFloat("_Alpha", Mathf.Sqrt(_damage_multiplier) / 2.5f);
            }
        }
    }

    public override void play_attack_sound()
    {
        SoundManager.Instance.play("blaster", object_transform.position);
    }

    public override void play_event(ReplayEvent ev)
    {
        switch(ev.type) 
        {
			case 6:
							if (ev.value_s == "stop_attack")
						      stop_attack();
				break;
            default: 
                base.play_event(ev);
                break;
        }
    }
}
