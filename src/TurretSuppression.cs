/*
 * Adds nothing to `TurretSuppressionBase` except an empty public constructor.
 */
using UnityEngine;

public class TurretSuppression : TurretSuppressionBase
{
  public TurretSuppression()
  {
  }
}
