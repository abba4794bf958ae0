/*
 * DES-encrypts UTF-8 text and returns the cipher bytes as Base64. The key and the IV are both cut
 * from the one key string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace N_Hd
{
	/// <summary>
	/// 加密类：用给定的秘钥加密字符串。
	/// </summary>
	public class Class1
	{
		/// <summary>
		/// DES加密，秘钥取前8个字符，结果为Base64字符串
		/// </summary>
		public string Encrypt(string key,string text)
		{
			DESCryptoServiceProvider des=new DESCryptoServiceProvider();
			des.Key=Encoding.ASCII.GetBytes(key.Substring(0,8));
			// The IV is the last eight characters of the key. A key of exactly eight characters
			// therefore gives an IV equal to the key, and a key shorter than eight makes Substring
			// throw.
			des.IV=Encoding.ASCII.GetBytes(key.Substring(key.Length-8,8));
			byte[] data=Encoding.UTF8.GetBytes(text);
			byte[] result=des.CreateEncryptor().TransformFinalBlock(data,0,data.Length);
			return Convert.ToBase64String(result);
		}
	}
}
