/*
 * Adds no members; all its behaviour is inherited from Mushroom2Base.
 */
using UnityEngine;

public class Mushroom2 : Mushroom2Base {
}
