/*
 * Gives the clan hall build site a shadow the size of its full footprint, with a fixed margin of
 * 0.4 and -1.8. When the prefab loads, it hides the ClanIcon found among its children.
 */
using UnityEngine;

public class HumanClanHallBuildsite : HumanClanHallBuildsiteBase {

    ClanIcon _icon;

    public override Vector3 shadow_size {
        get {
            return new Vector3(width * Config.CELL_SIZE * 1f, 0, height * Config.CELL_SIZE * 1f);
        }
    }

    public override Vector2 shadow_margin {
        get {
            return new Vector2(0.4f, -1.8f);
        }
    }

    public override void on_prefab_loaded() {
        base.on_prefab_loaded();
        _icon =prefab.GetComponentInChildren<ClanIcon>();
        // A prefab with no ClanIcon child leaves _icon null, and the check skips the hide.
        if (_icon) _icon.gameObject.SetActive(false);
    }
}
