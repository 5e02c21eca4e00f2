/*
 * Adds nothing to `ImpregnabilityScrollSkillBase` except an empty public constructor.
 */
using UnityEngine;

public class ImpregnabilityScrollSkill : ImpregnabilityScrollSkillBase
{
  public ImpregnabilityScrollSkill()
  {
  }
}
