/*
 * Header of the clan tournament view. Start fills four prize labels from the active tournament and
 * shows either the countdown or an end message. It also builds a description of how each rank
 * range counts toward the clan score. Update swaps between countdown and end text only when the
 * remaining time crosses zero, using switched so the work is not repeated every frame. The info
 * button greys the artwork, hides the prize block and shows the description; the header button
 * reverses that, and its collider is on only while the description shows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClanTournamentHeader : BaseGuiElement
{
	public UnityEngine.GameObject right_rect;
	public UnityEngine.GameObject left_rect;

	public UIButtonMessage info_btn;
	public UIButtonMessage header_btn;
	
	public UILabel title;
	public UILabel time;
	public UILabel prize_title;
	public UILabel description;

	public UILabel place1;
	public UILabel place2;
	public UILabel place3;
	public UILabel place4;
	
	public UILabel prize1;
	public UILabel prize2;
	public UILabel prize3;
	public UILabel prize4;
	
	public UISprite background;
	//prize
	public UISprite highlight_title;
	public UISprite highlight_prize;
	public UISprite line_top;
	public UISprite line_bottom;
	public UISprite logo;
	public UISprite spice;
	public UISprite place1_icon;
	public UISprite place2_icon;
	public UISprite place3_icon;
	
	/// <summary>
	/// True once the end text is shown, so Update acts only on the change and not on every frame.
	/// </summary>
	bool switched = false;
	
	public override void Start()
	{
		// Prizes for places 1 to 4 come from the tournament whose key the config lists as active.
		string tournament_key = (string)SharedConfig.clan_tournaments["active"];
		
		prize1.text = ClanTournamentManager.get_reward_for_place(tournament_key, 1).ToString();
		prize2.text = ClanTournamentManager.get_reward_for_place(tournament_key, 2).ToString();
		prize3.text = ClanTournamentManager.get_reward_for_place(tournament_key, 3).ToString();
		prize4.text = ClanTournamentManager.get_reward_for_place(tournament_key, 4).ToString();
		
		int seconds_left = ClanTournamentManager.seconds_left;
		if(seconds_left > 0) {
			title.text = LanguageManager.get_key("clan_tournament_header_title");
			time.text = LanguageManager.get_key("tournament_dialog_end_time_text",StringHelper.seconds_to_time(seconds_left, 2));
			switched = false;
		}
		
		else {
			title.text = LanguageManager.get_key("tournament_dialog_end_text");
			time.text = string.Empty;
			switched = true;
		}
		
		prize_title.text = LanguageManager.get_key("tournament_dialog_prize");
		setup_button(info_btn, "on_info_show");
		setup_button(header_btn, "on_info_hide");
		// The header only takes clicks while the description is open, and on_info_show turns it
		// on.
		header_btn.collider.enabled = false;
		description.text = LanguageManager.get_key("clan_tournament_header_information");
		
		Hashtable formula = SharedConfig.clan_rating_formula;
		
		// A Hashtable has no order, so the entries are copied out and sorted by their numeric keys
		// before the ranges are written.
		List<DictionaryEntry> ordered_formula = new List<DictionaryEntry>();
		
		foreach(DictionaryEntry entry in formula)
		{
			ordered_formula.Add(entry);
		}
		
		ordered_formula.Sort(delegate(DictionaryEntry x, DictionaryEntry y) {
			
			int x1 = int.Parse(x.Key as string);
			int y1 = int.Parse(y.Key as string);
			
			if (x1 > y1) {
				return 1;
			}
			if (x1 < y1) {
				return -1;
			}
			return 0;
		});
		
		// Each key is the upper end of a rank range and the next range starts one above it. With
		// keys 10 and 50 and values 0.5 and 0.2, the lines get 50 with 1-10, then 20 with 11-50.
		string prev = "1";
		
		foreach(DictionaryEntry kvp in ordered_formula)
		{
			// Values are cast as boxed floats and shown as percentages.
			float p = ((float)kvp.Value * 100);
			
			string k = kvp.Key as string;
			
			description.text += "\n";
			description.text += LanguageManager.get_key("clan_tournament_header_contribution_calculation",p.ToString(),prev + "-" + k);
			
			prev = (int.Parse(k) + 1).ToString();
		}
		
		
		setup_tooltip(place1_icon, LanguageManager.get_key("clan_top_place1"));
		setup_tooltip(place2_icon, LanguageManager.get_key("clan_top_place2"));
		setup_tooltip(place3_icon, LanguageManager.get_key("clan_top_place3"));
	}

	public void Update() {
		// Unlike Start, which writes the end text into title, Update hides title and writes the
		// end text into time.
		int seconds_left = ClanTournamentManager.seconds_left;
		if(seconds_left > 0) {
			if(switched) {
				time.text = LanguageManager.get_key("tournament_dialog_end_time_text",StringHelper.seconds_to_time(ClanTournamentManager.seconds_left, 2));
				title.text = LanguageManager.get_key("clan_tournament_header_title");
				title.gameObject.SetActive(true);
				switched = false;
			}
			
			
		} else {
		
			if(!switched) {
			
				title.gameObject.SetActive(false);	
				time.text = LanguageManager.get_key("tournament_dialog_end_text");
				switched = true;
			}
		}
	}
	
	private void on_info_show()
	{
		set_color(Color.grey);
		toogle_elemets(false);
		header_btn.collider.enabled = true;
	}
	
	private void on_info_hide()
	{
		set_color(Color.white);
		toogle_elemets(true);
		header_btn.collider.enabled = false;
	}
	
	
	
	/// <summary>
	/// Any missing sprite is skipped with a log message instead of throwing.
	/// </summary>
	private void set_color(Color color)
	{
		if(background != null){
			background.color = color;
		} else {
			Debug.Log("[HI THERE, WANNA BOOZE?]:background is null! It must be fixed someday, i guess. Or not?", this);
		}
		if(logo != null){
			logo.color = color;
		}else {
			Debug.Log("[HI THERE, WANNA BOOZE?]:logo is null! It must be fixed someday, i guess. Or not?", this);
		}
		if(spice != null){
			spice.color = color;
		} else {
			Debug.Log("[HI THERE, WANNA BOOZE?]:spice is null! It must be fixed someday, i guess. Or not?", this);
		}
	}
	
	/// <summary>
	/// Hides or shows the prize and countdown elements and the info button together, and always
	/// does the opposite for the description, so only one of the two views is visible.
	/// </summary>
	private void toogle_elemets(bool is_shown)
	{
		prize1.gameObject.SetActive(is_shown);
		prize2.gameObject.SetActive(is_shown);
		prize3.gameObject.SetActive(is_shown);
		prize4.gameObject.SetActive(is_shown);
		
		place1.gameObject.SetActive(is_shown);
		place2.gameObject.SetActive(is_shown);
		place3.gameObject.SetActive(is_shown);
		place4.gameObject.SetActive(is_shown);
		
		place1_icon.gameObject.SetActive(is_shown);
		place2_icon.gameObject.SetActive(is_shown);
		place3_icon.gameObject.SetActive(is_shown);
		prize_title.gameObject.SetActive(is_shown);
		title.gameObject.SetActive(is_shown);
		time.gameObject.SetActive(is_shown);
		line_top.gameObject.SetActive(is_shown);
		line_bottom.gameObject.SetActive(is_shown);
		highlight_prize.gameObject.SetActive(is_shown);
		highlight_title.gameObject.SetActive(is_shown);
		info_btn.gameObject.SetActive(is_shown);
		description.gameObject.SetActive(!is_shown);
	}
}
