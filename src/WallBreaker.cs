/*
 * Fires a 25-second visual from the caster toward a point and shakes the camera. A real use aims
 * at `skill_target`. `fake_use` applies effects at each point when `_spawn_projectiles` is set,
 * plays the cast sound and aims at the first point.
 */
using System.Collections.Generic;
using UnityEngine;

public class WallBreaker : WallBreakerBase
{
  public WallBreaker()
  {
  }

  protected override void play_custom_effect()
  {
    this.cast(this.skill_target.transform.position);
  }

  private void cast(Vector3 target_position)
  {
    AutoDestroyEffect autoDestroyEffect = MonoSingleton<EffectsManager>.Instance.spawn_effect(this
      ._projectile_prefab_path, 25f);
    autoDestroyEffect.cachedTransform.position = this.caster_object.transform.position;
    autoDestroyEffect.cachedTransform.LookAt(target_position);
    autoDestroyEffect.gameObject.SetActive(true);
    Config.field_camera.shake(1.3f, 0.01f, 5f);
  }

  public override void fake_use(List<Vector3> targets)
  {
    if (this._spawn_projectiles)
    {
      for (int index = 0; index < targets.Count; ++index)
        this.add_effects(targets[index]);
    }
    this.play_cast_sound();
    // With no points the sound still plays, but no visual is cast.
    if (targets.Count <= 0)
      return;
    this.cast(targets[0]);
  }
}
