/*
 * Adds no members; all its behaviour is inherited from HumanWallLevel9Base.
 */
using UnityEngine;

public class HumanWallLevel9 : HumanWallLevel9Base 
{
}
