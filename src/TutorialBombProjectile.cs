/*
 * Skill projectile whose impact also plays an explosion sound and gives a milder camera shake.
 */
using UnityEngine;

public class TutorialBombProjectile : SkillProjectile
{
    protected override void on_goal()
    {
        base.on_goal();
        SoundManager.Instance.play("skill_nuclear_explosion", _last_target_position);
        Config.field_camera.shake(2.3f, 0.01f, 5.0f);
    }
}
