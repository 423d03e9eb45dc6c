/*
 * Encrypts and decrypts byte arrays with AES in ECB mode and PKCS7 padding. The key is the UTF-8
 * bytes of a key string, and AESKEY is a public static key string. The two methods mirror each
 * other, so data decrypts only with the same key and settings used to encrypt it.
 */
using UnityEngine;
using System.Security.Cryptography;

/// <summary>
/// 负责加密的类
/// </summary>
public class Cryptography 
{
    /// <summary>
    /// 密钥
    /// </summary>
    public static string AESKEY = "AES_KEY_16_CHARS";
    /// <summary>
    /// AES的加密处理
    /// </summary>
    /// <param name="data">需要加密的数据</param>
    /// <param name="key">密钥</param>
    /// <returns></returns>
    public static byte[] AESEncrypt(byte[] data, string key)
    {
        byte[] byteKey = System.Text.Encoding.UTF8.GetBytes(key);
        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        // The key's UTF-8 length must be 16, 24 or 32 bytes; any other length makes this setter
        // throw.
        rijndaelManaged.Key = byteKey;
        rijndaelManaged.Mode = CipherMode.ECB;
        rijndaelManaged.Padding = PaddingMode.PKCS7;
        ICryptoTransform transform = rijndaelManaged.CreateEncryptor();
        // PKCS7 always adds padding. Example: 20 input bytes become 32, and exactly 16 become 32.
        byte[] returnData = transform.TransformFinalBlock(data, 0, data.Length);
		return returnData;
    }

    /// <summary>
    /// AES的解密处理
    /// </summary>
    /// <param name="data">需要解密的数据</param>
    /// <param name="key">密钥</param>
    /// <returns></returns>
    public static byte[] AESDecrypt(byte[] data, string key)
    {
        byte[] byteKey = System.Text.Encoding.UTF8.GetBytes(key);
        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        rijndaelManaged.Key = byteKey;
		rijndaelManaged.Mode = CipherMode.ECB;
		rijndaelManaged.Padding = PaddingMode.PKCS7;
        ICryptoTransform transform = rijndaelManaged.CreateDecryptor();
        // A wrong key or damaged input usually fails the padding check and throws
        // CryptographicException.
        byte[] returnData = transform.TransformFinalBlock(data, 0, data.Length);
		return returnData;
    }
}
