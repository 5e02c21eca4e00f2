/*
 * Adds no members; all its behaviour is inherited from RayOfAncientsScrollBase.
 */
using UnityEngine;

public class RayOfAncientsScroll : RayOfAncientsScrollBase {
}
