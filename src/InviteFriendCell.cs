/*
 * Friend cell used as an invite entry: it ignores the user passed in, shows only the localized
 * invite caption and does nothing on refresh.
 */
using UnityEngine;

public class InviteFriendCell : FriendUserCell
{
    public override void init(socialapi.SocApiUser user)
    {
        name_label.text = LanguageManager.get_key("hud_invite");
    }

    public override void refresh()
    {}
}
