/*
 * HumanStorage declares no members, so all behavior comes from HumanStorageBase.
 */
using UnityEngine;

public class HumanStorage : HumanStorageBase {
}
