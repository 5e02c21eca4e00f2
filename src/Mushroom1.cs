/*
 * Adds no members; all its behaviour is inherited from Mushroom1Base.
 */
using UnityEngine;

public class Mushroom1 : Mushroom1Base {
}
