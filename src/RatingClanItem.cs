/*
 * Fills one clan row of the rating list from a hashtable and opens the clan's dialog when the row
 * is clicked. A click loads clan info through ClanInfoManager, and the callback either reports a
 * deleted clan or opens ClanDialog with the stored id.
 */
using System;
using System.Collections;
using UnityEngine;

public class RatingClanItem : BaseGuiElement
{
    public UILabel clan_name;
    public UILabel rating_position;
    public UILabel rating;
    public UILabel capacity;
    public UIButtonMessage click;
    public ClanIcon icon;

    private int clan_id;

    public void init(Hashtable info)
    {
        // Values are converted with ToString and then parsed, so numeric fields may arrive as any
        // type whose text is an integer; a missing key fails here.
        icon.icon = Int32.Parse(info["icon"].ToString());
        clan_name.text = info["name"].ToString();
        rating.text = info["rating"].ToString();
        this.clan_id = Int32.Parse(info["clan_id"].ToString());
        capacity.text = String.Format("{0}/{1}", info["users_count"].ToString(), info["max_members"].ToString());

        string position = info["position"].ToString();
        this.rating_position.text = position;
        setup_button(click, "on_click");

        // Places 1 to 3 get a Top sprite at a fixed x to the left of the row, and the position
        // label moves down 5 units.
        if (Int32.Parse(position) < 4)
        {
            string sprite_name = "Top" + position;
            UISprite topicon = NGUITools.AddSprite(this.gameObject, Config.gui_manager.icons_atlas, sprite_name);
            topicon.cachedTransform.localPosition = new Vector3(-347.5f, 0, 0);
            topicon.MakePixelPerfect();
            this.rating_position.cachedTransform.localPosition += Vector3.down * 5;
        }
    }

    private void on_click()
    {
        ClanInfoManager.load_clan_info(this.clan_id, on_clan_loaded, false);
    }

    private void on_clan_loaded(ClanInfoBase info) {
        if(info.Clan.IsDeleted) {
            Config.gui_manager.spawn_notice_text(LanguageManager.get_key("clan_no_with_id"), Color.yellow);
        } else {
            // clan_to_show carries the id kept from init, not one taken from the loaded info.
            Hashtable data = new Hashtable();
            data.Add("clan_to_show", this.clan_id);
            GenericBaseDialog<ClanDialog>.show_dialog(data);
        }

    }
}
