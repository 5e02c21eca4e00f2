/*
 * HumanGunTurret declares no members, so all behavior comes from HumanGunTurretBase.
 */
using UnityEngine;

public class HumanGunTurret : HumanGunTurretBase {
}
