/*
 * HumanPlasmaTurret declares no members, so all behavior comes from HumanPlasmaTurretBase.
 */
using UnityEngine;

public class HumanPlasmaTurret : HumanPlasmaTurretBase {
}
