/*
 * Passes every "tick" event to the base handler as "birth", and passes all other events through
 * unchanged.
 */
using UnityEngine;

public class HolographicDisguise : HolographicDisguiseBase
{
  public HolographicDisguise()
  {
  }

  public override bool process_event(string skill_event, object param = null)
  {
    if (skill_event == "tick")
      skill_event = "birth";
    return base.process_event(skill_event, param);
  }
}
