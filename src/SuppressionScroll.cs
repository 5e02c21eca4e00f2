/*
 * Adds no members; all its behaviour is inherited from SuppressionScrollBase.
 */
using UnityEngine;

public class SuppressionScroll : SuppressionScrollBase {
}
