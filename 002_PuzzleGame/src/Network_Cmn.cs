/*
 * Static helpers for the network layer: a platform id, hex conversion between byte arrays and
 * strings, and an app id stored in PlayerPrefs. They also provide a byte-wise XOR with a sequence
 * from a small seeded generator. The Enc* and RandXor methods share one static seed, so each
 * RandXor call restarts the sequence from its own seed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

public class Network_Cmn {
	public static int GetPlatformID()
	{
		return (int)PLATFORM_ID.ANDROID;
	}

	#region 文字列と数値配列変換系
	/// <summary>
	/// バイト配列を16進数文字列に変換
	/// </summary>
	/// <returns>The to hex string.</returns>
	/// <param name="bytes">Bytes.</param> 
	public static string BytesToHexString(byte[] bytes)
	{
		string str = string.Empty;
		foreach (byte blockData in bytes)
		{
			// Writes two uppercase hex digits per byte, so {10, 255} gives 0AFF.
			str += blockData.ToString("X2");
		}
		
		return str;
	}
	/// <summary>
	/// 16進数の文字列を、byte配列に変換
	/// </summary>
	/// <returns>The to bytes.</returns>
	/// <param name="str">Str.</param>
	public static byte[] HexStringToBytes(string str)
	{
		int len = str.Length;

		// An odd length gets a leading 0, so ABC becomes 0ABC and gives {0x0A, 0xBC}.
		if((len%2) == 1)
		{// あまりありえないけど、1桁の場合は見た目を理由に0を入れることにする
			str = "0" + str;
			len++;
		}

		// 16進数文字列をbyte配列に変換
		List<byte>byteList = new List<byte>();
		for (int i = 0; i < len-1; i += 2)
		{
			string se = str.Substring(i, 2);
		
			// 先頭の2文字が半角16進数字かどうか
			if(Regex.IsMatch(se, "^[0-9a-fA-F]{2}$"))
			{				
				// バイト配列に変換
				byteList.Add(System.Convert.ToByte(se, 16));
			}else{
				// 半角16進数字でない場合
				byteList.Add(System.Convert.ToByte("00", 16));
			}
		}

		return byteList.ToArray();
	}

	/// <summary>
	/// Reads pairs at even offsets and drops invalid pairs instead of zeroing them; 0AzzFF gives
	/// {0x0A, 0xFF}, and an odd trailing character is ignored.
	/// </summary>
	public static byte[] HexStringToBytes2(string str)
	{
		string s = string.Empty;

		for (int i = 0; i < str.Length-1; i += 2)
		{
			string se = str.Substring(i, 2);

			// 先頭の2文字が半角16進数字かどうか
			if(Regex.IsMatch(se, "^[0-9a-fA-F]{2}$")){			
				s += se;
			}
		}
		return HexStringToBytes(s);
	}

	/// <summary>
	/// アプリ内ＧＵＩＤ
	/// 
	/// @note  アプリ利用者一意の固有コードを発行
	/// 　アプリの削除、ストレージ領域の削除によるアプリ削除が行われない限り、再発行されない。
	/// 　アカウント引き直し機能を提供する場合、ストレージ領域より一番最後に利用したアプリ内ＧＵＩＤを
	/// 　取得して再設定するのが望ましい。
	/// 
	/// @return string アプリ内GUID文字列
	/// </summary>
	public static string GetGUID()	
	{
		// The id is created once and saved under the uuid key, so later calls return the same
		// value until PlayerPrefs is cleared.
		var id = PlayerPrefs.GetString("uuid");
		if (id == string.Empty) {
			id = Guid.NewGuid().ToString();
			PlayerPrefs.SetString("uuid", id);
			PlayerPrefs.Save();
		}
		return id;
	}

	public static string GetUUID()
	{
		string uuid = SystemInfo.deviceUniqueIdentifier;
		return uuid;
	}

	public static void ResetData()
	{
	}

	private static int EncRandSeed = 0;

	private static void EncSrand(int seed)
	{
		EncRandSeed = seed;
	}

	public static byte EncRand()
	{
		// Each step computes seed*5-3 and keeps the low 8 bits; seed 1 gives 2, then 7, then 32,
		// and seed 0 gives 253.
		EncRandSeed = (EncRandSeed*5 - 3) & 0xFF;
		return (byte)EncRandSeed;
	}

	public static byte EncRand(int seed)
	{
		EncSrand(seed);
		return EncRand();
	}
	/// <summary>
	/// XORs the array in place and returns the same array. Running it twice with the same seed
	/// restores the input, which is how EncStringToString undoes StringToEncString.
	/// </summary>
	public static byte[] RandXor(byte[] byte_string, int seed)
	{
		EncSrand(seed);
		for (int no = 0; no < byte_string.Length; no++) {
			byte_string [no] ^= EncRand();
		}
		return byte_string;
	}

	public static string StringToEncString(string str, int seed)
	{
		return Network_Cmn.BytesToHexString(RandXor(Encoding.UTF8.GetBytes(str), seed));
	}
	public static string BytesToEncString(byte[] byte_string, int seed)
	{
		return Network_Cmn.BytesToHexString(RandXor(byte_string, seed));
	}

	/// <summary>
	/// Reverses StringToEncString: hex to bytes, XOR with the same seed's sequence, then UTF-8
	/// decoding.
	/// </summary>
	public static string EncStringToString(string hex, int seed)
	{
		return Encoding.UTF8.GetString(RandXor(Network_Cmn.HexStringToBytes(hex), seed));
	}

	public static string EncStringToBytesString(string hex, int seed)
	{
		return Network_Cmn.BytesToHexString(RandXor(Network_Cmn.HexStringToBytes(hex), seed));
	}

	#endregion
}
