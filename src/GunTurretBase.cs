/*
 * A turret with a rotating tower. on_prefab_loaded finds the tower and its gun, and look_at eases
 * the tower's yaw toward a target. Update runs an idle sweep while idle or, in replay, keeps
 * facing the recorded target. random_rotation schedules the sweep: wait 7–10 s, then turn at up to
 * 50 degrees per second for 3–5 s.
 */
using UnityEngine;

public class GunTurretBase : TurretBase
{
    protected Transform _tower;
    private float _idle_timer;
    private float _rotate_timer;
    private float _rotate_val;
    protected Vector3 _replay_target;
    protected bool _replay_idle = true;

    public override void on_init()
    {
        base.on_init();
        random_rotation();
    }

    private void random_rotation()
    {
        _idle_timer = Time.time + Random.Range(7f, 10f);
        _rotate_timer = Random.Range(3f, 5f);
        _rotate_val = Random.Range(-50f, 50f);
    }

    public override void look_at(Vector3 targetPosition)
    {
        if (!_tower)
        {
            return;
        }
        Vector3 vector = targetPosition - _tower.position;
        // Zeroing y keeps the tower turning only around the vertical axis.
        vector.y = 0f;
        Quaternion b = Quaternion.LookRotation(vector);
        // Each call covers part of the remaining angle, e.g. fixedDeltaTime 0.02 gives 0.3 of it.
        _tower.rotation = Quaternion.Slerp(_tower.rotation, b, Time.fixedDeltaTime * 15f);
    }

    public override void look_at(ObjectBase target)
    {
        look_at(target.object_transform.position);
    }

    public override void on_prefab_loaded()
    {
        base.on_prefab_loaded();
        _tower = _prefab.Find("tower");
        if ((bool)_tower)
        {
            _gun = _tower.Find("gun");
        }
    }

    private void Update()
    {
        if (!is_dead && (bool)_tower && !is_bashed)
        {
            if (!is_upgrading && _replay_idle && Time.time > _idle_timer)
            {
                if (_rotate_timer > 0f)
                {
                    _tower.Rotate(0f, _rotate_val * Time.deltaTime, 0f);
                    _rotate_timer -= Time.deltaTime;
                }
                else
                {
                    if (_ai != null && _ai.have_target())
                    {
                        // With a target held, the idle timer is pushed to the maximum, which stops
                        // sweeping; only on_init reschedules it.
                        _idle_timer = float.MaxValue;
                        return;
                    }
                    random_rotation();
                }
            }
            else if (!_replay_idle)
            {
                look_at(_replay_target);
            }
        }
    }

    public override void update_position()
    {
        base.update_position();
        if ((bool)_prefab)
        {
            // Keeps the base model facing a fixed direction after repositioning; only the tower
            // turns.
            _prefab.rotation = Quaternion.LookRotation(Vector3.left);
        }
    }

    public override void play_attack_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("attack_gun_turret", object_transform.position);
    }

    public override void play_event(ReplayEvent ev)
    {
        if (ev.type == 10)
        {
            // Replay event 10 switches Update from idle sweeping to facing the recorded position.
            _replay_idle = false;
            _replay_target = ev.value_v;
        }
        base.play_event(ev);
    }
}
