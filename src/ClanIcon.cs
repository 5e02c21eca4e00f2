/*
 * A clan emblem: one sprite from CLAN_ICONS drawn in two colours from CLAN_COLORS (the colour pair
 * is packed into the sprite tint for the two-colour emblem shader). The emblem travels as one int,
 * icon = sprite index | color1 index << 8 | color2 index << 16 (see pack_icon_data). Setting icon
 * redraws the sprite; out-of-range parts fall back to index 0.
 */
using UnityEngine;

public class ClanIcon : MonoBehaviour
{
    public static readonly Color[] CLAN_COLORS = new Color[] {
        new Color32(230, 50, 50, 255),
        new Color32(240, 140, 30, 255),
        new Color32(245, 220, 50, 255),
        new Color32(80, 200, 60, 255),
        new Color32(40, 170, 160, 255),
        new Color32(60, 130, 230, 255),
        new Color32(40, 60, 170, 255),
        new Color32(150, 70, 200, 255),
        new Color32(230, 90, 170, 255),
        new Color32(130, 85, 50, 255),
        new Color32(245, 245, 245, 255),
        new Color32(120, 120, 120, 255),
        new Color32(25, 25, 25, 255),
    };

    public static readonly string[] CLAN_ICONS = new string[] {
        "clan_icon_1", "clan_icon_2", "clan_icon_3", "clan_icon_4", "clan_icon_5", "clan_icon_6",
        "clan_icon_7", "clan_icon_8", "clan_icon_9", "clan_icon_10", "clan_icon_11", "clan_icon_12",
    };

    public UISprite sprite;

    int _icon;

    public static int pack_icon_data(int sprite_index, int color1, int color2)
    {
        return (sprite_index & 0xFF) | (color1 & 0xFF) << 8 | (color2 & 0xFF) << 16;
    }

    static int part(int data, int shift, int length)
    {
        int v = (data >> shift) & 0xFF;
        return v < length ? v : 0;
    }

    public int icon
    {
        get { return _icon; }
        set
        {
            _icon = value;
            if (sprite == null)
                sprite = GetComponentInChildren<UISprite>();
            if (sprite == null)
                return;
            sprite.spriteName = CLAN_ICONS[part(value, 0, CLAN_ICONS.Length)];
            sprite.color = ColorExtensions.PackClanIconColors(
                CLAN_COLORS[part(value, 8, CLAN_COLORS.Length)],
                CLAN_COLORS[part(value, 16, CLAN_COLORS.Length)]);
        }
    }
}
