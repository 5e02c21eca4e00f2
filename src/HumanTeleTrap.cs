/*
 * Turns off this trap's building shadow by returning BuildingShadowManager.NONE as its style.
 */
using UnityEngine;

public class HumanTeleTrap : HumanTeleTrapBase {

    protected override UnityEngine.Vector2 shadow_style {
        get {
            return BuildingShadowManager.NONE;
        }
    }

}
