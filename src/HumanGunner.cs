/*
 * Runs a unit whose rig holds a rocket it can detach. init_gun saves the rocket's local pose, so
 * atach_rocket can put it back where it was after detach_rocket unparents it. A cast starts the
 * rocket engine at once, while FixedUpdate delays the base cast animation and its stop through
 * _casting_timer.
 */
using UnityEngine;

public class HumanGunner : HumanGunnerBase {

    GameObject _muzzleflash;

    Transform _rocket_parent;
    NuclearRocketProjectile _rocket;
    Vector3 _default_position;
    Quaternion _default_rotation;


    /// <summary>
    /// float.MaxValue means idle. A positive value is the time a pending cast ends. A negated value
    /// means the base cast animation has already started.
    /// </summary>
    float _casting_timer = float.MaxValue;
    static float GUNNER_CAST_TIME = 0.05f;

    protected override void init_gun() {
        _gun = _prefab.Find("joint9/joint10/joint13/joint14/joint15/joint16");
        _rocket_parent = _prefab.Find("joint9");
        _rocket = _rocket_parent.Find("rocket").GetComponent<NuclearRocketProjectile>();
        // These are captured once, so init_gun has to run before atach_rocket restores them.
        _default_position = _rocket.transform.localPosition;
        _default_rotation = _rocket.transform.localRotation;

        _muzzleflash = _gun.Find("muzzleflash").gameObject;
    }

    protected override string projecctile_prefab {
        get { return "Prefubs/Projectiles/bfr_projectile"; }
    }

    public override Vector3 model_center { 
        get { 
            return object_transform.position + Vector3.up * 6; 
        } 
    }

    public override float attack_delay { get { return 0.7f; } }

    protected override void start_attack_animation() {
        base.start_attack_animation();
        _muzzleflash.SetActive(true);
    }

    protected override float projectile_length {
        get {
            return 8;
        }
    }

    public NuclearRocketProjectile detach_rocket() {
        _rocket.cachedTransform.parent = null;
        return _rocket;
    }

    public void atach_rocket() {
        _rocket.cachedTransform.parent = _rocket_parent;
        _rocket.cachedTransform.localPosition = _default_position;
        _rocket.cachedTransform.localRotation = _default_rotation;
    }

    public override void play_attack_sound() {
        SoundManager.Instance.play("attack_bfr", object_transform.position);            
    }

    public override void play_deploy_sound() {
        SoundManager.Instance.play("deploy_human_bfr", object_transform.position);
    }

    public override void play_death_sound() {
        SoundManager.Instance.play("death_human_bfr", object_transform.position);
    }

    public override void play_cast_animation() {
        base.play_idle_animation();
        _rocket.engine.Play();
        // For example, a cast at time 10 stores 12.7. The base cast animation starts once time
        // passes 12.65, and the base stop runs at 12.7.
        _casting_timer = Time.time + 2.7f;
    }

    protected override void FixedUpdate() {
        base.FixedUpdate();
        // Negating the timer stops this branch from running again, while Mathf.Abs below still
        // reads the end time.
        if (_casting_timer > 0 && _casting_timer - GUNNER_CAST_TIME < Time.time) {
            base.play_cast_animation();
            _casting_timer = -_casting_timer;
        }
        if (Mathf.Abs(_casting_timer) <= Time.time) {
            // Because this calls the base stop rather than the override, the rocket engine is left
            // running here.
            base.stop_cast_animation();
            _casting_timer = float.MaxValue;
        }
    }

    public override void stop_cast_animation() {
        base.stop_cast_animation();
        _casting_timer = float.MaxValue;
        // A detached rocket, whose parent is null, keeps its engine running.
        if (_rocket.cachedTransform.parent != null) _rocket.engine.Stop();
    }
}
