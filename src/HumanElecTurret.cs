/*
 * HumanElecTurret declares no members, so all behavior comes from HumanElecTurretBase.
 */
using UnityEngine;

public class HumanElecTurret : HumanElecTurretBase {
}
