/*
 * Adds no members; all its behaviour is inherited from TeleportationSkillScrollBase.
 */
using UnityEngine;

public class TeleportationSkillScroll : TeleportationSkillScrollBase {
}
