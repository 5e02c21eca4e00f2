/*
 * Adds no members; all its behaviour is inherited from MaskEssenceScrollBase.
 */
using UnityEngine;

public class MaskEssenceScroll : MaskEssenceScrollBase {
}
