/*
 * Adds no members; all its behaviour is inherited from TirednessScrollBase.
 */
using UnityEngine;

public class TirednessScroll : TirednessScrollBase {
}
