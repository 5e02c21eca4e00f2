/*
 * Declares a ScrollBase subtype that adds no members of its own.
 */
using UnityEngine;

public class UpgradeScrollBase : ScrollBase
{

}
