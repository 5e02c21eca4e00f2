/*
 * Adds no members; all its behaviour is inherited from RageScrollPackX6Base.
 */
using UnityEngine;

public class RageScrollPackX6 : RageScrollPackX6Base {
}
