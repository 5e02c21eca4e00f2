/*
 * Adds no members; all its behaviour is inherited from TimeBoxItemBase.
 */
using UnityEngine;

public class TimeBoxItem : TimeBoxItemBase {
}
