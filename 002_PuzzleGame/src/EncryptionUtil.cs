/*
 * Static helpers for a salted MD5 hex digest and for TripleDES encryption and decryption of byte
 * arrays. Both cipher directions derive the key and IV the same way from one constant through
 * GenerateKey, so output of EncryptData decrypts with DecryptData.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.IO;
using System.Text;

public class EncryptionUtil
{
	private static string MD5_ADD_STR = "MD5_SALT_PLACEHOLDER";

    private static readonly string TDES_KEY = "TDES_KEY_PLACEHOLDER";

    /// <summary>
    /// データをMD5ハッシュ化する
    /// </summary>
    /// <param name="data">ハッシュ化するデータ</param>
    /// <returns>ハッシュ化したデータ</returns>
    public static string getMd5Encryption(string data)
    {

        // The digest includes the client version, so the same input hashes differently after a
        // version change.
        data = data + MD5_ADD_STR + Network_Mng.Instance.GetClientVersion();

        MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider();

        // ハッシュ値を求める
        byte[] hash = csp.ComputeHash(System.Text.Encoding.UTF8.GetBytes(data));
        csp.Clear();
        // 求めたハッシュ値を16進文字列に変換する
        System.Text.StringBuilder result = new System.Text.StringBuilder();
        // Each byte becomes two lowercase hex digits, giving a 32-character string for MD5's 16
        // bytes.
        foreach (byte b in hash)
        {
            // "x2"で各バイトを16進数に変換
            result.Append(b.ToString("x2"));
        }
        return result.ToString();
    }


    // 指定された長さのバイト配列を生成する(指定キーの各バイト値にインクリメントした値を加算)
    public static byte[] GenerateKey(string key, int length)
    {
        byte[] ret = new byte[length];
        for (int i = 0; i < length; i++)
        {
            // Repeats the key's characters and adds the position, keeping the low 8 bits. For key
            // "AB" and length 4 the bytes are 65, 67, 67 and 69. The key must not be empty, since
            // the modulo needs a nonzero length.
            ret[i] = (byte)((key[i % key.Length] + i) & 0xff);
        }
        return ret;
    }

    // データ暗号 (TripleDES)
    // sources : 暗号するデータ
    public static byte[] EncryptData(byte[] sources)
    {
        byte[] ret = null;
        using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
        {
            // The provider's default key and IV lengths, 24 and 8 bytes, set how many bytes are
            // generated.
            tdes.Key = GenerateKey(TDES_KEY, tdes.Key.Length);
            tdes.IV = GenerateKey(TDES_KEY, tdes.IV.Length);
            using (MemoryStream mstream = new MemoryStream())
            {
                // The CryptoStream is disposed before ToArray is called, so the final padded block
                // is written into the buffer.
                using (CryptoStream cstream = new CryptoStream(mstream, tdes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    // 暗号化書き込み
                    cstream.Write(sources, 0, sources.Length);
                }
                // ストリームからbyte配列へ書き出し
                ret = mstream.ToArray();
            }
        }
        return ret;
    }

    // データ復号 (TripleDES)
    // sources : 復号データ
    public static byte[] DecryptData(byte[] sources)
    {
        byte[] ret = null;
        using (MemoryStream mstream = new MemoryStream(sources))
        {
            // Wraps the array in a stream so that both overloads share one decryption path.
            ret = DecryptData(mstream);
        }
        return ret;
    }

    // データ復号 (TripleDES)
    // sourceStream : 復号ストリーム
    public static byte[] DecryptData(Stream sourceStream)
    {
        byte[] ret = null;
        using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
        {
            tdes.Key = GenerateKey(TDES_KEY, tdes.Key.Length);
            tdes.IV = GenerateKey(TDES_KEY, tdes.IV.Length);
            // The read asks for the ciphertext length as an upper bound, since padded plaintext is
            // never longer; ReadBytes returns fewer bytes when the decrypted data ends. The source
            // stream must support Length.
            using (CryptoStream cstream = new CryptoStream(sourceStream, tdes.CreateDecryptor(), CryptoStreamMode.Read))
            {
                using (BinaryReader sreader = new BinaryReader(cstream))
                {
                    // ストリームから値を読み取る (byte配列)
                    ret = sreader.ReadBytes((int)sourceStream.Length);
                }
            }
        }
        return ret;
    }

}
