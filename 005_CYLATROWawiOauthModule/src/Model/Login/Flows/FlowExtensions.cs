/*
 * Helpers for random base64url strings and SHA-256 hashing, used by HybridFlow to build its
 * verifier and challenge.
 */
using System.Security.Cryptography;
using System.Text;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Flows;

internal static class FlowExtensions
{
    /// <summary>
    /// length counts random bytes, not characters: 32 bytes give 44 base64 characters, or 43 once
    /// the single '=' is stripped.
    /// </summary>
    internal static string RandomDataBase64URL(uint length)
    {
        var rng = new RNGCryptoServiceProvider();
        var bytes = new byte[length];
        rng.GetBytes(bytes);
        return bytes.Base64UrlencodeNoPadding();
    }

    internal static byte[] Sha256(this string inputStirng)
    {
        // ASCII encoding turns any non-ASCII character into '?' before hashing.
        var bytes = Encoding.ASCII.GetBytes(inputStirng);
        var sha256Managed = new SHA256Managed();
        return sha256Managed.ComputeHash(bytes);
    }

    internal static string Base64UrlencodeNoPadding(this byte[] buffer)
    {
        var base64 = Convert.ToBase64String(buffer);

        // Converts base64 to base64url.
        base64 = base64.Replace("+", "-").Replace("/", "_");
        // Strips padding.
        base64 = base64.Replace("=", "");

        return base64;
    }
}
