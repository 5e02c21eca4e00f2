/*
 * Adds nothing to `HazardousTranquilizersBase` except an empty public constructor.
 */
using UnityEngine;

public class HazardousTranquilizers : HazardousTranquilizersBase
{
  public HazardousTranquilizers()
  {
  }
}
