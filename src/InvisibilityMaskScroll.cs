/*
 * Adds no members; all its behaviour is inherited from InvisibilityMaskScrollBase.
 */
using UnityEngine;

public class InvisibilityMaskScroll : InvisibilityMaskScrollBase {
}
