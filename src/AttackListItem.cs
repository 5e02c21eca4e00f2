/*
 * Shows one row of the attack log: attacker name, clan and rank, stars, win/loss colouring, time
 * since the attack and a pageable strip of unit icons. init must be called first. It stores the
 * AttackListItemBase that refresh and every button handler read. It splits Units on '|' into
 * "id:count" tokens and creates at most seven CampUnits children. refreshPanel then reuses those
 * children to show any seven-token window, and the arrow handlers shift UnitListOffset by seven.
 * The revenge, replay and share buttons hand the stored attack to AttackManager, ReplayManager or
 * ChatManager, with a confirmation dialog first when a shield is active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AttackListItem : BaseGuiElement {

	public UILabel attacker_money;
	public UILabel attacker_pvp;
	public UIGrid attacker_units;
	public UILabel attacker_name;
	public UILabel attacker_clan;
	public UILabel destroy_percent;
	public UILabel revenged_label;
	public UILabel replay_status;
	public UILabel lost_pvp_points;
	public UILabel status;
	public UISprite status_back;
	public UISprite rang_icon;
	public UILabel time_ago;
	public UIButtonMessage btn_replay;
	public UIButtonMessage btn_revenge;
	public UIButtonMessage btn_share;
	public UIButtonMessage m_btnLeft;
	public UIButtonMessage m_btnRight;
	public UIButtonMessage btn_show_popup;
	public ClanIcon clan_icon;
	public UISprite[] stars;
	
	public UISprite essence_icon;
	public UISprite rating_icon;
	
	public UISprite line1;
	public UISprite line2;
	public UISprite background;
	
	public UISprite attack_mode_sprite;
	public UILabel attack_mode_label;
	
	/// <summary>
	/// Tint for both lines and the background when Success is non-zero; losses use plain red.
	/// </summary>
	private static Color COLOR_WIN = new Color(115.0f/255, 210.0f/255, 23.0f/255);
	private static Color COLOR_LOSE = Color.red;
	private int m_unitListOffset;
	
	/// <summary>
	/// Page size. It is the number of icon slots created in init, the number shown at once, and the
	/// step each arrow moves.
	/// </summary>
	private static int m_unitListDeltaOffset = 7;
	private AttackListItemBase _attack;
	/// <summary>
	/// Unit tokens cached by init so the arrow handlers can repage. While it is null, the arrows do
	/// nothing.
	/// </summary>
	private string[] m_attackBuf;

	public int UnitListOffset {
		get {
			return m_unitListOffset;
		}
		set {
			m_unitListOffset = value;
		}
	}
	
	public void ArrowLeft( ) {
		if (m_attackBuf != null) {
			// The assignment both stores and passes the new offset, for example 7 becomes 0.
			// Nothing clamps it here; refreshPanel hides the arrow that would move the offset out
			// of range.
			refreshPanel(m_attackBuf, UnitListOffset = UnitListOffset-m_unitListDeltaOffset);
		}
	}
	
	public void ArrowRight( ) {
		if (m_attackBuf != null) {
			refreshPanel(m_attackBuf, UnitListOffset = UnitListOffset+m_unitListDeltaOffset);
		}
	}
	
	public void refresh(){
		revenged_label.gameObject.SetActive(_attack.Revenged);
		revenged_label.text = LanguageManager.get_key("attack_revenged");
		// The revenge button is hidden for training entries, entries with Flag 2 and attacks
		// already revenged.
		btn_revenge.gameObject.SetActive(!_attack.IsTraining && _attack.Flag != 2 && !_attack.Revenged);
	}

	/// <summary>
	/// Icon slots created once in init; refreshPanel only hides, shows and re-initialises them.
	/// </summary>
	private List<CampUnits> m_childs = new List<CampUnits>();
	
	/// <summary>
	/// Skips startIndex tokens, hides every slot, then pairs the remaining tokens with slots in
	/// order until either runs out. For example, with 10 tokens and startIndex 7, the left arrow
	/// shows, the right arrow hides (7+7 ≥ 10), tokens 7 to 9 fill the first three slots and the
	/// rest stay hidden.
	/// </summary>
	public void refreshPanel(string[] newItems , int startIndex) {
		System.Collections.IEnumerator iterator = newItems.GetEnumerator();
		m_btnLeft.gameObject.SetActive(startIndex > 0);
		m_btnRight.gameObject.SetActive(startIndex+m_unitListDeltaOffset < newItems.Length);
		for (int i = 0; i < startIndex; i++)
			iterator.MoveNext();
		
		foreach(CampUnits child in m_childs) {
			child.gameObject.SetActive(false);
		}
		
		System.Collections.IEnumerator childs = m_childs.GetEnumerator();
		while (iterator.MoveNext() && childs.MoveNext()) {
			string itemBuf 				= (string)iterator.Current;
			CampUnits campUnitsItem 	= (CampUnits)childs.Current;
			Transform tr				= campUnitsItem.transform.Find("icon");
			campUnitsItem.gameObject.SetActive(true);
			
			// Destroys existing children of the slot's "icon" transform before the slot is
			// re-initialised for a new token.
			if (tr != null){
				foreach(Transform child in tr){
					Destroy(child.gameObject);
				}	
			} 
			
			// "12:5" gives id 12 with count 5, and "12" defaults to count 1. An empty or
			// non-numeric token throws; that slot is then hidden, a warning is logged and the loop
			// goes on.
			try {
				string[] parts = itemBuf.Split(new char[] {':'});
				campUnitsItem.init( Shoppables.get_by_id(int.Parse(parts[0])), parts.Length > 1 ? int.Parse(parts[1]) : 1); 
			} catch(System.Exception e) {
				campUnitsItem.gameObject.SetActive(false);
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
		}
	}
	

	
	public void init(AttackListItemBase item){
		_attack = item;
		m_attackBuf = _attack.Units.ToString().Split(new char[] {'|'});
		attacker_name.text = _attack.Title;
		
		stars_setup(_attack.Stars);
		// Seconds elapsed since the attack ended. It also becomes the GameObject's name, for
		// example "3600", and feeds the "time ago" text.
		int time_diff = Config.scene.server_time - _attack.EndTime;
		gameObject.name = time_diff.ToString();
		setup_button(m_btnLeft, "ArrowLeft");
		setup_button(m_btnRight, "ArrowRight");

			string[] units = _attack.Units.ToString().Split(new char[] {'|'});
			if (units.Length > 0) {
				UnityEngine.GameObject prefab =  ResourcesManager.GetPrefab("UIItems/CampUnits") as UnityEngine.GameObject;
				int nCount = 0;
				// Every token counts toward the seven, but empty ones get no slot, so fewer than
				// seven slots can exist. Here int.Parse is not wrapped, so a non-numeric token
				// throws out of init.
				for (int i =UnitListOffset; i < units.Length; i++) {
					string unitsItem = units[i];
					if ((++nCount) > m_unitListDeltaOffset)
						break;
					if(string.IsNullOrEmpty(unitsItem)) 
						continue;
					GameObject child 				= NGUITools.AddChild(attacker_units.gameObject, prefab);
					CampUnits campUnitsItem 		= child.GetComponent<CampUnits>();
					m_childs.Add(campUnitsItem);
					string[] itemBuf				= unitsItem.Split(new char[] {':'});
					campUnitsItem.init(Shoppables.get_by_id(int.Parse(itemBuf[0])), itemBuf.Length > 1 ? int.Parse(itemBuf[1]) : 1);
					campUnitsItem.icon_shield.gameObject.SetActive(false);
				}
				attacker_units.Reposition();
			}
			// Re-initialises the slots from index 0 and sets the arrow visibility for the first
			// page.
			refreshPanel(units, 0);
		destroy_percent.text = item.Buildings+"%";
		// Success 0 means the defence was lost; any other value is shown as a win.
		if(_attack.Success == 0){
			status.text = LanguageManager.get_key("attack_list_lost");
			line1.color = COLOR_LOSE;
			line2.color = COLOR_LOSE;
			background.color = COLOR_LOSE;
		}else{
			status.text = LanguageManager.get_key("attack_list_win");
			line1.color = COLOR_WIN;
			line2.color = COLOR_WIN;
			background.color = COLOR_WIN;
		}
		attacker_pvp.text = _attack.PvpPoints.ToString();
		// Only an exact empty string hides the clan label and icon; any other value, including
		// null, takes the clan branch.
		if(item.ClanName != string.Empty){
			attacker_clan.text = item.ClanName;
			clan_icon.icon = item.ClanIcon;
		}else{
			attacker_clan.gameObject.SetActive(false);
			clan_icon.sprite.gameObject.SetActive(false);
		}
		setup_button(btn_show_popup, "on_show_popup");
		string time_mark = StringHelper.seconds_to_time(time_diff,2);
		time_ago.text = LanguageManager.get_key("attack_list_time_ago",new object[]{time_mark});
		
		// Training entries hide money, rating, essence and revenge. They show a mode label
		// instead: Flag 3 gives the attack text, any other flag the defence text.
		if(_attack.IsTraining){
			attacker_money.gameObject.SetActive(false);
			lost_pvp_points.gameObject.SetActive(false);
			
			attack_mode_label.gameObject.SetActive(true);
			attack_mode_label.text = LanguageManager.get_key(_attack.Flag == 3 ? "attack_list_flag_attack" : "attack_list_flag_defence");
			attack_mode_sprite.gameObject.SetActive(true);
			
			essence_icon.gameObject.SetActive(false);
			rating_icon.gameObject.SetActive(false);
			btn_revenge.gameObject.SetActive(false);
		}else{
			attacker_money.text = StringHelper.format_cost(_attack.Money," ");
			lost_pvp_points.text = _attack.Rating.ToString();			
			// In the non-training branch the revenge button is only wired here; refresh later
			// decides whether it is visible.
			setup_button(btn_revenge, "on_revenge", LanguageManager.get_key("attack_list_revenge"), "text");
		}
		// Without a replay, both replay and share are hidden and a status label takes their place.
		if(_attack.HasReplay){
			btn_replay.gameObject.SetActive(true);
			replay_status.cachedGameObject.SetActive(false);
			setup_button(btn_replay, "on_replay", LanguageManager.get_key("replay_btn"),"text");
			setup_button(btn_share, "on_share_replay", LanguageManager.get_key("attack_list_share"), "text");
		}else{
			btn_replay.gameObject.SetActive(false);
			btn_share.gameObject.SetActive(false);
			replay_status.cachedGameObject.SetActive(true);
		}
		// The rank sprite comes from the attacker's level, for example "human_rank_" followed by
		// the value User.rank_by_level returns.
		rang_icon.spriteName = "human_rank_" + User.rank_by_level(item.Level);
		// Runs after all buttons are wired, so the revenged label and revenge visibility come from
		// the stored attack.
		refresh();
	}
	
	/// <summary>
	/// The checks run in order: close dialogs, require attack units (otherwise show an error and
	/// highlight the barracks), reject an attacker from the user's own clan, then attack. An active
	/// shield first needs confirmation in an AlertDialog whose OK runs attack.
	/// </summary>
	void on_revenge(){
		Config.gui_manager.close_all_dialogs();
		if(!Config.scene.check_user_attack_units()){
			Config.gui_manager.spawn_error_text(LanguageManager.get_key("error_no_units_to_attack"));
			Config.field.highlight_barraks();
			return;
		}
		if(Config.app_user.has_clan && _attack.AttackerClanId == Config.app_user.clan_id){
			Config.gui_manager.spawn_error_text(LanguageManager.get_key("error_cant_attack_user_same_clan"));
			return;
		}
		// if have shield activated show dialog
		if(Config.app_user.shield_time > 0){
			Hashtable data = new Hashtable();
			data.Add("title",LanguageManager.get_key("shield_down_dialog_title"));
			data.Add("text",LanguageManager.get_key("shield_down_dialog_text"));
			data.Add("on_ok", new SimpleDelegate(attack));
			data.Add("ok_label",LanguageManager.get_key("shield_down_dialog_ok"));
			data.Add("cancel_label",LanguageManager.get_key("shield_down_dialog_cancel"));
			GenericBaseDialog<AlertDialog>.show_dialog(data);
		}else{
			if(Config.app_user.has_clan && _attack.AttackerClanId == Config.app_user.clan_id){
				Config.gui_manager.close_all_dialogs();
				Config.gui_manager.spawn_error_text(LanguageManager.get_key("error_cant_attack_user_same_clan"));
				return;
			}
			attack();
		}
	}
	
	
	
	/// <summary>
	/// Requires attack units, then asks for confirmation; OK runs training_attack against the
	/// attacker's network id.
	/// </summary>
	void on_training_revenge(){
		if(!Config.scene.check_user_attack_units()){
			Config.gui_manager.close_all_dialogs();
			Config.gui_manager.spawn_error_text(LanguageManager.get_key("error_no_units_to_attack"));
			Config.field.highlight_barraks();
			return;
		}
		Hashtable data = new Hashtable();
		data.Add("title",LanguageManager.get_key("start_training_dialog_title"));
		data.Add("text",LanguageManager.get_key("start_training_dialog_text"));
		data.Add("on_ok", new SimpleDelegate(training_attack));
		data.Add("ok_label",LanguageManager.get_key("start_training_dialog_ok"));
		data.Add("cancel_label",LanguageManager.get_key("start_training_dialog_cancel"));
		GenericBaseDialog<AlertDialog>.show_dialog(data);		
	}
	
	void attack(){
		// Clears the attack units panel before starting the revenge by the entry's database id.
		Config.gui_manager.attack_units_panel.clear_inventory();
		MonoSingleton<AttackManager>.Instance.revenge_user(_attack.DbId);
	}
	
	void training_attack(){
		Config.gui_manager.close_all_dialogs();
		MonoSingleton<AttackManager>.Instance.train_attack(_attack.AttackerNetworkId);
	}
	
	void on_replay(){
		Config.gui_manager.close_all_dialogs();
		MonoSingleton<ReplayManager>.Instance.load_replay(_attack);
	}
	
	/// <summary>
	/// Sharing needs a clan. After a share the button is hidden, so this row cannot send it twice.
	/// </summary>
	void on_share_replay(){
		if(Config.app_user.has_clan){
			MonoSingleton<ChatManager>.Instance.share_replay(_attack);
			btn_share.gameObject.SetActive(false);
			Config.gui_manager.spawn_notice_text(LanguageManager.get_key("replay_share_success"),Color.white);
		}else{
			Config.gui_manager.spawn_notice_text(LanguageManager.get_key("replay_share_fail"),Color.red);			
		}
	}
	
	void on_show_popup(){
		// Builds a minimal User with only the attacker's network id and clan id for the popup.
		User user = new User();
		user.user_id = _attack.AttackerNetworkId;
		user.clan_id = _attack.AttackerClanId;
		UserPopup.show_at(transform, user, on_user_action);
	}
	
	void on_user_action(string cmd){
		// Only "view_user" needs handling here: all dialogs close so the viewed user is not hidden
		// behind them.
		if(cmd == "view_user"){
			Config.gui_manager.close_all_dialogs();
		}
	}
	
	/// <summary>
	/// Star sprites by count: 0 gives all passive, 1 only the first active, 2 the first passive
	/// with the second and third active, 3 or more all active.
	/// </summary>
	void stars_setup(int stars_count){
		stars[0].spriteName = stars_count - 2 == 0 || stars_count <= 0 ? "star_small_pasive" : "star_small_active";
		stars[1].spriteName = stars_count > 1 ? "star_small_active" : "star_small_pasive";
		stars[2].spriteName = stars_count > 1 ? "star_small_active" : "star_small_pasive";
		stars[0].MakePixelPerfect();
		stars[1].MakePixelPerfect();
		stars[2].MakePixelPerfect();
	}

}
