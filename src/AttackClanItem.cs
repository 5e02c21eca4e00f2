/*
 * Attack-tool slot that offers one clan attack. It shows "1x" only while the user has a clan, has
 * not used the fake attack and has donated units. Once the slot shows "0x", _was_locked stays set
 * for the life of this object, so it never unlocks again.
 */
using UnityEngine;

public class AttackClanItem : UnitSelectorItem {
	
	public ClanIcon clan_icon;
	
	private bool _was_locked;
	
	public UILabel clan_units;
	
	public AttackClanItem():base(){}
	
	public override void init(UserItem user_item){
		clan_icon.icon = Config.app_user.ClanUser.clan_icon;
		clan_units.text = LanguageManager.get_key("attack_clan_unit_title");
		refresh();
	}
	
	public override void refresh(){
		// The attack is available only if the slot is not locked, the user has a clan and
		// fake_attack_used is false. Then donate_data must hold at least one entry.
		bool has_attack = _was_locked || !Config.app_user.has_clan || Config.app_user.ClanUser.fake_attack_used ? false : Config.app_user.ClanUser.donate_data.Count > 0;
		if(has_attack){
			count.text = "1x";
		}else{
			count.text = "0x";
			_was_locked = true;
		}
		// When no attack is available, the icon is dimmed to 0.2 alpha, the selection is cleared
		// and the button's collider is disabled, so it cannot be clicked.
		clan_icon.sprite.alpha = has_attack ? 1 : 0.2f;
		if(!has_attack) {
			selected = false;
		}
		use_btn.collider.enabled = has_attack;
	}
	
	protected override void on_use(){
		panel.on_use(null);
		selected = true;
		Config.field.set_tool("clan_attack_tool", HumanClanHallBase._base_class, null);
	}
	
}
