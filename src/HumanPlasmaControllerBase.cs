/*
 * Two-barrel plasma turret that fires alternately. Each attack animation flips which barrel the
 * gun property returns, and stopping the attack resets the toggle. Replayed attack events drive
 * the same flip as live attacks.
 */
using UnityEngine;

public class HumanPlasmaControllerBase : GunTurretBase {

    const sbyte ATTACK_CONTROLLED_UNIT_EVENT = 10;

    bool _is_left_barrel;
    Transform _gun2;

    public override void on_prefab_loaded()
    {
        base.on_prefab_loaded();
        _gun2 = _tower.Find("gun2");
    }

    public override Transform gun
    {
        get
        {
            // True selects _gun; false selects the "gun2" child found under the tower.
            return _is_left_barrel ? _gun : _gun2;
        }
    }

    public override float attack_delay { get { return 0f; } }

    protected override void start_attack_animation()
    {
        base.start_attack_animation();
        _is_left_barrel = !_is_left_barrel;
    }

    public override void stop_attack()
    {
        base.stop_attack();
        // After this reset, the next animation flips the toggle to true, so firing resumes from
        // _gun.
        _is_left_barrel = false;
    }

    public override string projectile_path { get { return "Prefubs/Projectiles/human_plasma_projectile"; } }

    public override void play_attack_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("attack_plasma_turret", object_transform.position);
    }

    public override void play_event(ReplayEvent ev)
    {
        switch (ev.type)
        {
            case ATTACK_CONTROLLED_UNIT_EVENT:
                start_attack_animation();
                break;
        }

        // Event 10 still reaches the base handler after the flip.
        base.play_event(ev);
    }
}
