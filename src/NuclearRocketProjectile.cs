/*
 * Drives a nuclear rocket in two phases. After launch it climbs straight up and speeds up for
 * about one second. It is then moved 200 units above the target's last known position and dives
 * onto it. On arrival it applies the skill effects through on_goal, spawns a flash, plays a blast
 * sound, shakes the field camera and destroys itself. Start only turns the rocket to face upward,
 * so launch must be called to start it moving.
 */
using UnityEngine;

public class NuclearRocketProjectile : SkillProjectile
{
    bool _is_up;
    float _up_time;
    
    public void launch()
    {
        _is_up = true;
        _up_time = 0;
        _speed = 20;
        enabled = true;
        engine.Play();
        SoundManager.Instance.play("skill_nuclear_launch", transform.position);
    }
    
    public override void Start()
    {
        my_transform = transform;
        my_transform.LookAt(my_transform.position + Vector3.up);
    }
    
    public ParticleSystem engine;
    
    public void hide_rocket()
    {
        GameObject.Destroy(gameObject);
    }
    
    protected override void FixedUpdate()
    {
        if(_target != null)
        {
            _last_target_position = _target.object_transform.position;
        }
        if(_is_up)
        {
            // Speed grows by 100 per second of climb, so from 20 it reaches about 120 by the end
            // of the one-second climb.
            my_transform.Translate(Vector3.up * Time.fixedDeltaTime * _speed, Space.World);
            _up_time += Time.fixedDeltaTime;
            _speed += 100 *Time.fixedDeltaTime;
            if(_up_time > 1.0f)
            {
                _is_up = false;
                // Jumping above the target makes every dive start from the same height, wherever
                // the climb ended.
                my_transform.position = _last_target_position + Vector3.up * 200;
            }
        }
        else
        {
            Vector3 tpos2target = _last_target_position - my_transform.position;
            float distance = _speed * Time.deltaTime;
            float len_and_dist_sqrt = (_length + distance)*(_length + distance);
            if(tpos2target.sqrMagnitude <= len_and_dist_sqrt)
            {
                on_goal();
                AutoDestroyEffect explosion = EffectsManager.Instance.spawn_effect("Prefubs/Misc/LightFlash", 0.5f);
                explosion.cachedTransform.position = _last_target_position;
                SoundManager.Instance.play("bhr_atomic_blast", _last_target_position);
                Config.field_camera.shake(6.3f, 0.01f, 5.0f);
        
                hide_rocket();
                return;
            }
            my_transform.Translate(tpos2target.normalized*distance, Space.World);
        
            my_transform.rotation = Quaternion.LookRotation(tpos2target)*Quaternion.Euler(0, 0, 180);
        }
    }
    
}
