/*
 * Adds no members; all its behaviour is inherited from RayOfAncientsScrollPackX6Base.
 */
using UnityEngine;

public class RayOfAncientsScrollPackX6 : RayOfAncientsScrollPackX6Base {
}
