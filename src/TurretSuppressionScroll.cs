/*
 * Adds no members; all its behaviour is inherited from TurretSuppressionScrollBase.
 */
using UnityEngine;

public class TurretSuppressionScroll : TurretSuppressionScrollBase {
}
