using System.Text;

public static class EncodingHelper
{
	/// <summary>
	/// Re-reads a string that was decoded with the wrong encoding: its bytes in <paramref name="from"/>
	/// are decoded again with <paramref name="to"/> (e.g. ISO-8859-1 text that really was UTF-8).
	/// </summary>
	public static string convert(Encoding from, Encoding to, string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		return to.GetString(from.GetBytes(text));
	}
}
