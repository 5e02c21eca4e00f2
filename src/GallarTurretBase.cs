/*
 * A turret that shows a stretched beam to its target. on_prefab_loaded finds the gun and attaches
 * the beam from load_laser. look_at shows the beam, scales it to the target distance and aims it.
 * stop_attack hides it and records replay event 6. Subclasses change the beam through load_laser.
 */
using UnityEngine;

public class GallarTurretBase : TurretBase
{
    private Transform _laser;
    private GameObject _laser_go;

    public override void look_at(ObjectBase target)
    {
        if ((bool)_laser)
        {
            _laser.gameObject.SetActive(true);
            // The z scale equals the gun-to-target distance, so a beam prefab one unit long along
            // z reaches the target's model center.
            float z = Vector3.Distance(target.model_center, _gun.position);
            Vector3 localScale = _laser.localScale;
            localScale.z = z;
            _laser.localScale = localScale;
            _laser.LookAt(target.model_center);
        }
    }

    public override void on_prefab_loaded()
    {
        base.on_prefab_loaded();
        _gun = _prefab.Find("gun");
        _laser = load_laser();
        _laser.parent = _gun;
        _laser.localPosition = Vector3.zero;
        _laser_go = _laser.gameObject;
    }

    public override void stop_attack()
    {
        // The event is recorded only when the beam was visible, so repeated calls record nothing
        // more.
        if (_laser_go.activeSelf)
        {
            _laser_go.SetActive(false);
            records_event(new ReplayEvent((sbyte)6, "stop_attack"));
        }
    }

    public virtual Transform load_laser()
    {
        return ResourcesManager.GetInstatinatedPrefab("Prefubs/Projectiles/gallar_turret_laser").transform;
    }

    public override Vector3 shadow_size
    {
        get
        {
            return new Vector3((float)width * Config.CELL_SIZE * 0.6f, 0f, height * Config.CELL_SIZE);
        }
    }

    public override Vector2 shadow_margin
    {
        get
        {
            return new Vector2(width, -1.5f);
        }
    }

    public override void play_attack_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("attack_gallar_laser_turret", object_transform.position);
    }
}
