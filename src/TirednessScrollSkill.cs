/*
 * Adds nothing to `TirednessScrollSkillBase` except an empty public constructor.
 */
using UnityEngine;

public class TirednessScrollSkill : TirednessScrollSkillBase
{
  public TirednessScrollSkill()
  {
  }
}
