using System.Globalization;
using UnityEngine;

/// <summary>
/// Colour packing used by the game: ints are 0xRRGGBB (the server's user colour), hex strings
/// are "RRGGBB" or "RRGGBBAA" as in NGUI colour codes.
/// </summary>
public static class ColorExtensions
{
	public static int GetIntColor(this Color color)
	{
		return (to_byte(color.r) << 16) | (to_byte(color.g) << 8) | to_byte(color.b);
	}

	public static Color FromIntColor(this int color)
	{
		return new Color(((color >> 16) & 0xFF) / 255f, ((color >> 8) & 0xFF) / 255f, (color & 0xFF) / 255f, 1f);
	}

	public static Color FromHexColor(this string hex)
	{
		if (string.IsNullOrEmpty(hex))
		{
			return Color.white;
		}
		hex = hex.TrimStart('#');
		uint value;
		if (!uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
		{
			return Color.white;
		}
		if (hex.Length <= 6)
		{
			return FromIntColor((int)value);
		}
		return new Color(((value >> 24) & 0xFF) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
	}

	/// <summary>
	/// Packs the two clan-icon colours into one vertex colour for the two-colour icon shader: each
	/// channel is cut to 4 bits; r holds c1.r|c1.g, g holds c1.b|c2.r, b holds c2.g|c2.b (high|low nibble).
	/// </summary>
	public static Color PackClanIconColors(Color c1, Color c2)
	{
		int r = (to_nibble(c1.r) << 4) | to_nibble(c1.g);
		int g = (to_nibble(c1.b) << 4) | to_nibble(c2.r);
		int b = (to_nibble(c2.g) << 4) | to_nibble(c2.b);
		return new Color(r / 255f, g / 255f, b / 255f, 1f);
	}

	private static int to_byte(float v)
	{
		return Mathf.Clamp(Mathf.RoundToInt(v * 255f), 0, 255);
	}

	private static int to_nibble(float v)
	{
		return Mathf.Clamp(Mathf.RoundToInt(v * 15f), 0, 15);
	}
}
