/*
 * Adds no members; all its behaviour is inherited from Ruins1Base.
 */
using UnityEngine;

public class Ruins1 : Ruins1Base {
}
