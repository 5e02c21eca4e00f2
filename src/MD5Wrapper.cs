using System.Security.Cryptography;
using System.Text;

public static class MD5Wrapper
{
	/// <summary>
	/// Lowercase hex MD5 of the UTF-8 bytes of the string.
	/// </summary>
	public static string Md5Sum(string str)
	{
		byte[] hash;
		using (MD5 md5 = MD5.Create())
		{
			hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? string.Empty));
		}
		StringBuilder sb = new StringBuilder(hash.Length * 2);
		foreach (byte b in hash)
		{
			sb.Append(b.ToString("x2"));
		}
		return sb.ToString();
	}
}
