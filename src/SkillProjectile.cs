/*
 * On arrival, the projectile applies each configured skill effect to the targets chosen for it. It
 * then spawns the hit effect at the last target position and deals no direct damage.
 */
using UnityEngine;

public class SkillProjectile : ProjectileBase
{
    public ISkillEffect[] effects;
    
    protected override void on_goal()
    {
        if(effects!=null)
        {
            for(int i = 0; i < effects.Length; i++)
            {
                foreach(ObjectBase obj in SkillBase.get_targets_for_effect(effects[i], _target, _last_target_position))
                {
                    // Instant effects are passed as they are, while other effects are copied, so
                    // each target object gets its own instance.
                    if(effects[i].is_instant)
                        obj.add_effect(effects[i]);
                    else
                        obj.add_effect(effects[i].make_copy());
                }
            }
        }
        
        if (!string.IsNullOrEmpty(hit_effect))
        {
            AutoDestroyEffect e = EffectsManager.Instance.spawn_effect(hit_effect, hit_effect_timer);
            e.cachedTransform.position = _last_target_position;
        }
    }
}
