/*
 * Search bar for the clan list: init localizes the label, input and button and keeps the panel,
 * and the button sends the typed text to that panel's FilterClanItems.
 */
using UnityEngine;

public class ClanSearchItem : BaseGuiElement
{
	public UILabel search_label;
	public UIInput search_input;
	public UIButtonMessage start_search;

	private ClanListPanel clan_list_panel;

	public void init(ClanListPanel panel) {
		setup_button(start_search, "OnStartSearch",LanguageManager.get_key("clan_dialog_button_search"),"text");
		search_label.text = LanguageManager.get_key("clan_dialog_tab_search");
		search_input.label.text = LanguageManager.get_key("clan_dialog_input_search");
		search_input.defaultText = LanguageManager.get_key("clan_dialog_input_search");
		clan_list_panel = panel;
	}

	void OnStartSearch() {
		clan_list_panel.FilterClanItems(search_input.value);
	}
}
