/*
 * Adds no members; all its behaviour is inherited from RageScrollBase.
 */
using UnityEngine;

public class RageScroll : RageScrollBase {
}
