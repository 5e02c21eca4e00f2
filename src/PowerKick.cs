/*
 * Spawns a one-second ground-crack effect, placed on the skill target when one exists. A fake use
 * moves that same effect to the first given position.
 */
using System.Collections.Generic;
using UnityEngine;

public class PowerKick : PowerKickBase
{
  private AutoDestroyEffect effect;

  public PowerKick()
  {
  }

  protected override void play_custom_effect()
  {
    this.effect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Projectiles/crack_ground_visual", 1f);
    if ((Object) this.skill_target != (Object) null)
      this.effect.cachedTransform.position = this.skill_target.object_transform.position;
  }

  public override void fake_use(List<Vector3> targets)
  {
    base.fake_use(targets);
    // Moves the effect stored by the last `play_custom_effect`, so `effect` must already be set
    // when a target position is given.
    if (targets.Count <= 0)
      return;
    this.effect.cachedTransform.position = targets[0];
  }
}
