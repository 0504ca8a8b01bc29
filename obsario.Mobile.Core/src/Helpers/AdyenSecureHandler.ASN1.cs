using System;
using System.Linq;
using System.Security.Cryptography;

namespace obsario.Mobile.Core.Helpers
{
    public partial class AdyenSecureHandler
    {
        private static partial class ASN1
        {
            /// <summary>
            /// The card issuer's RSA key, sent as a DER SubjectPublicKeyInfo in hexadecimal or in
            /// Base64 (with or without PEM lines).
            /// </summary>
            public static RSACryptoServiceProvider ParsePublicKey(string publicKey)
            {
                string text = publicKey.Trim();
                byte[] der = text.All(Uri.IsHexDigit) && text.Length % 2 == 0
                    ? Convert.FromHexString(text)
                    : Convert.FromBase64String(string.Concat(text.Split('\n').Where(l => !l.StartsWith("-----")).Select(l => l.Trim())));

                var rsa = new RSACryptoServiceProvider();
                rsa.ImportSubjectPublicKeyInfo(der, out _);
                return rsa;
            }
        }
    }
}
