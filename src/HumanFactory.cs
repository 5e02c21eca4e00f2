/*
 * HumanFactory declares no members, so all behavior comes from HumanFactoryBase.
 */
using UnityEngine;

public class HumanFactory : HumanFactoryBase {
}
