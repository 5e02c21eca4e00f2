/*
 * Shows an object's name, status and level 10 units above it, and refreshes them after every scene
 * response until the title is destroyed.
 */
using UnityEngine;
using Assets.Scripts.UI.Common;

public class ObjectTitle : ObjectGuiElement {

	public UILabel title;
	public UILabel level;
	public UILabel status;

	ObjectBase obj;

	/// <summary>
	/// Subscribes to scene responses after the first refresh; OnDestroy removes the subscription so
	/// a destroyed title is not called again.
	/// </summary>
	public override void init(ObjectBase obj) {
		base.init(obj);
		this.obj = obj;
		refresh();
		Config.scene.on_response += refresh;
	}

	protected override Vector3 obj_position { get { return _object.object_transform.position+Vector3.up*10; }}

	public override void refresh() {
		title.text=obj.base_class.name;
		status.text=obj.get_status_text();
		// no level for decor or level 0 building
		if (obj.is_decor || obj.base_class.level==0) {
			level.gameObject.SetActive(false);
		} else {
			// Heroes and units take their level from their managers: 0 means the current player,
			// otherwise the object's owner (hero) or 1 (unit). Other objects use the class level.
			int level_to_show = 0;
			if (obj is HeroBase) {
				var target_user_id = Config.is_player_user() ? 0 : obj.player;
				level_to_show = HeroesManager.player_hero_by_id(obj.base_class.class_id, target_user_id).Level;
			} else if (obj is UnitBase) {
				level_to_show = UpgradesManager.get_unit_level(obj.base_class, Config.is_player_user() ? 0 : 1);
			} else {
				level_to_show = obj.base_class.level;
			}
			level.text=LanguageManager.get_key("level") + " " + level_to_show;
		}
	}

	void OnDestroy() {
		if (Config.scene != null) {
			Config.scene.on_response -= refresh;
		}
	}
}
