/// <summary>
/// des encryption&decode classes
/// </summary>
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;   

/// <summary>
/// Symmetric DES encryption of strings: the result is Base64 text, and on any failure the input
/// string comes back unchanged.
/// </summary>
class GameEncoding
{
    /// <summary>
    /// Fixed 8-byte initialization vector shared by both directions, so text encrypted here only
    /// decrypts with this same array.
    /// </summary>
    private static byte[] Keys = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

    /// <summary>
    /// DES encode
    /// </summary>
    /// <param name="encryptString">原始文本</param>
    /// <param name="encryptKey">原始密钥</param>
    /// <returns>密文</returns>
    public static string EncryptDES(string encryptString, string encryptKey)
    {
        try
        {
            // Only the first 8 characters of the key are used, and they must encode to exactly 8
            // UTF-8 bytes; a shorter or multi-byte key throws, and the catch below returns the
            // input.
            byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
            byte[] rgbIV = Keys;
            byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
            DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            // Flushing writes the final padded block; without it the trailing bytes of the
            // ciphertext would be missing from mStream.
            cStream.FlushFinalBlock();
            // Base64 turns the raw cipher bytes into text that can be stored or passed as a
            // string.
            return Convert.ToBase64String(mStream.ToArray());
        }
        catch
        {
            // A failed encryption returns the plaintext, so the result alone does not show whether
            // encryption happened.
            return encryptString;
        }
    }
    /// <summary>
    /// DES解码
    /// </summary>
    /// <param name="decryptString">密文</param>
    /// <param name="decryptKey">密钥</param>
    /// <returns></returns>
    public static string DecryptDES(string decryptString, string decryptKey)
    {
        try
        {
            byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
            byte[] rgbIV = Keys;
            // Input must be the Base64 produced by EncryptDES; anything else throws here and is
            // returned unchanged.
            byte[] inputByteArray = Convert.FromBase64String(decryptString);
            DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            cStream.FlushFinalBlock();
            // Decrypted bytes are read back as UTF-8, matching the encoding used in EncryptDES.
            return Encoding.UTF8.GetString(mStream.ToArray());
        }
        catch
        {
            return decryptString;
        }
    }
}
