/*
 * Adds no members; all its behaviour is inherited from ImpregnabilityScrollBase.
 */
using UnityEngine;

public class ImpregnabilityScroll : ImpregnabilityScrollBase {
}
