/*
 * Adds nothing to `HealingGeneratorBase` except an empty public constructor.
 */
using UnityEngine;

public class HealingGenerator : HealingGeneratorBase
{
  public HealingGenerator()
  {
  }
}
