/*
 * Adds nothing to `WaveShiftersBase` except an empty public constructor.
 */
using UnityEngine;

public class WaveShifters : WaveShiftersBase
{
  public WaveShifters()
  {
  }
}
