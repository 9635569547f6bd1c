// Stand-in for the EncryptedPlayerPrefs plug-in (EncryptedPlayerPrefs.Prefs), as Test.cs calls it.
// Values are stored in PlayerPrefs AES-encrypted with an HMAC check, so a changed stored value
// fails the check and its getter returns false.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace EncryptedPlayerPrefs
{
	public static class Prefs
	{
		static byte[] cipherKey, checkKey;

		public static void Init()
		{
			byte[] secret = SHA512.HashData(Encoding.UTF8.GetBytes("EncryptedPlayerPrefs stand-in"));
			cipherKey = secret[..32];
			checkKey = secret[32..];
		}

		public static void SetString(string key, string value)
		{
			using(Aes aes = Aes.Create())
			{
				aes.Key = cipherKey;
				byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
				string body = Convert.ToBase64String(aes.IV) + ":" + Convert.ToBase64String(data);
				PlayerPrefs.SetString(key, body + ":" + Check(key, body));
			}
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { SetString(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void Save() { PlayerPrefs.Save(); }

		public static bool GetString(string key, out string value)
		{
			value = null;
			string[] parts = PlayerPrefs.GetString(key, string.Empty).Split(':');
			if(parts.Length != 3 || parts[2] != Check(key, parts[0] + ":" + parts[1]))
				return false;
			try
			{
				using(Aes aes = Aes.Create())
				{
					aes.Key = cipherKey;
					value = Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(parts[1]), Convert.FromBase64String(parts[0])));
					return true;
				}
			}
			catch(Exception)
			{
				return false;
			}
		}

		public static bool GetInt(string key, out int value)
		{
			string text;
			value = 0;
			return GetString(key, out text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		}

		public static bool GetFloat(string key, out float value)
		{
			string text;
			value = 0;
			return GetString(key, out text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		static string Check(string key, string body)
		{
			return Convert.ToBase64String(HMACSHA256.HashData(checkKey, Encoding.UTF8.GetBytes(key + "=" + body)));
		}
	}
}
