/*
 * Adds no members; all its behaviour is inherited from Ruins2Base.
 */
using UnityEngine;

public class Ruins2 : Ruins2Base {
}
