/*
 * Turns off this trap's building shadow by returning BuildingShadowManager.NONE as its style.
 */
using UnityEngine;

public class HumanDistorsionTrap : HumanDistorsionTrapBase {

    protected override UnityEngine.Vector2 shadow_style {
        get {
            return BuildingShadowManager.NONE;
        }
    }

}
