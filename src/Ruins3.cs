/*
 * Adds no members; all its behaviour is inherited from Ruins3Base.
 */
using UnityEngine;

public class Ruins3 : Ruins3Base {
}
