/*
 * One row of a clan list: init fills the labels and icon from a clan item and keeps it along with
 * the owning dialog, so the info button can ask that dialog to open this clan's info panel.
 */
using UnityEngine;

public class ClanListItem : BaseGuiElement
{
	public UILabel members_count_label;
	public UILabel index;
	public UILabel clan_name;
	public UILabel clan_type;
	public UILabel total_score;
	public UIButtonMessage clan_info_btn;
	public ClanIcon icon;

	ClanItemBase _item;
	ClanDialog _dialog;

	
	public override void Start ()
	{
		base.Start ();
		setup_button(clan_info_btn, "OnClanInfoClick");
	}

	public void init(ClanItemBase item, ClanDialog dialog) {
		_dialog = dialog;
		// Members appear as count/max, for example 12/50, inside a localized phrase.
		members_count_label.text = LanguageManager.get_key("clan_info_members", string.Format("{0}/{1}", item.MembersCnt, item.MembersMax));
		index.text = item.Index.ToString();
		clan_name.text = item.Name;
		clan_type.text = LanguageManager.get_key(item.Type);
		total_score.text = item.TotalScore.ToString();
		_item = item;
		icon.icon = item.Icon;
	}

	void OnClanInfoClick() {
		_dialog.ShowClanInfoPanel(_item.Id, true);
	}
}
