using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Makes the same digest format the score server checks HASH against; the two must stay matched.
/// </summary>
public class Md5
{
	// The MD5 of the text's UTF-8 bytes, as 32 lowercase hex digits.
	public static string Md5Sum(string strToEncrypt)
	{
		return System.Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt)));
	}
}
