/*
 * Encrypts and decrypts strings with Windows DPAPI for the current user, using UTF-16 bytes for
 * the text and Base64 for the ciphertext. Null or empty input gives an empty string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ServicePrograms.NetworkRequests
{
    public static class Encryption
    {
        public static string Encrypt(string text) =>
            !string.IsNullOrEmpty(text)
            ? Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(text), null, DataProtectionScope.CurrentUser))
            : string.Empty;

        /// <summary>
        /// Only Base64 that Encrypt made for the same user decodes here; anything else makes
        /// FromBase64String or Unprotect throw.
        /// </summary>
        public static string Decrypt(string text) =>
            !string.IsNullOrEmpty(text)
            ? Encoding.Unicode.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser))
            : string.Empty;
    }
}
