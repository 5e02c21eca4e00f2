/*
 * Adds nothing to `TimeWarperBase` except an empty public constructor.
 */
using UnityEngine;

public class TimeWarper : TimeWarperBase
{
  public TimeWarper()
  {
  }
}
