using System;
using System.Security.Cryptography;
using System.Text;

namespace obsario.Services
{
    /// <summary>
    /// One-way password hash as stored for a user: SHA-256 of the user's salt followed by the
    /// password, in base 64. The same password and salt always give the same value.
    /// </summary>
    public static class CryptoService
    {
        public static string Crypt(string password, string salt)
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes((salt ?? string.Empty) + password));
            return Convert.ToBase64String(hash);
        }
    }
}
