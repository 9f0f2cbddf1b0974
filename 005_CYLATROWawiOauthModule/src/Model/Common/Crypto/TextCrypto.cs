/*
 * Encrypts and decrypts strings with AES-256 in CBC mode with PKCS7 padding, turning UTF-8 text
 * into Base64 ciphertext and back. Encrypt and Decrypt each build a fresh provider, set the IV and
 * run one TransformFinalBlock. Without an IV argument both use the same constant IV, so text
 * encrypted with an IV from GenerateIv decrypts only when that same IV is passed.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CYLATRO.Wawi.Oauth.Module.Model.Common.Crypto;

internal class TextCrypto
{
    /// <summary>
    /// Its ASCII bytes become the key, so with KeySize 256 it must be exactly 32 characters.
    /// </summary>
    private const string AesKey = "AES_KEY_PLACEHOLDER_32_CHARACTER";
    private const string AesIv  = "IV_PLACEHOLDER16";

    internal byte[] GenerateIv()
    {
        var rng = RandomNumberGenerator.Create();

        var bytes = new byte[16];
        rng.GetBytes(bytes);

        return bytes;
    }

    internal string Encrypt(string value, byte[]? iv = null)
    {
        // Null or empty input comes back unchanged and never becomes ciphertext, and Decrypt
        // returns it the same way.
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }

        iv ??= Encoding.ASCII.GetBytes(AesIv);

        using var provider = CreateProvider();
        provider.IV = iv;

        using var encryptor = provider.CreateEncryptor();

        var rawBytes = Encoding.UTF8.GetBytes(value);
        return Convert.ToBase64String(encryptor.TransformFinalBlock(rawBytes, 0, rawBytes.Length));
    }

    internal string Decrypt(string value, byte[]? iv = null)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }

        iv ??= Encoding.ASCII.GetBytes(AesIv);

        using var provider = CreateProvider();
        provider.IV = iv;

        using var decryptor = provider.CreateDecryptor();

        var encryptedBytes = Convert.FromBase64String(value);
        var rawBytes       = decryptor.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);

        return Encoding.UTF8.GetString(rawBytes);
    }

    private AesCryptoServiceProvider CreateProvider()
    {
        return new AesCryptoServiceProvider
               {
                   KeySize   = 256,
                   BlockSize = 128,
                   Mode      = CipherMode.CBC,
                   Padding   = PaddingMode.PKCS7,
                   Key       = Encoding.ASCII.GetBytes(AesKey)
               };
    }
}
