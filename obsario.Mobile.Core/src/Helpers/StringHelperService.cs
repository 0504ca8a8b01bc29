using System;
using System.Security.Cryptography;
using System.Text;
using obsario.SharedConfiguration;

namespace obsario.common.Helpers
{
    /// <summary>
    /// Encrypts text with AES-256; the key is derived from the device's unique ID, so only this
    /// device can read it back.
    /// </summary>
    public class StringHelperService : IStringHelperService
    {
        private readonly obsario.Mobile.Core.Helpers.SyncMobileHelper syncMobileHelper;

        public StringHelperService(obsario.Mobile.Core.Helpers.SyncMobileHelper syncMobileHelper)
        {
            this.syncMobileHelper = syncMobileHelper;
        }

        /// <summary>
        /// Base64 of the random IV followed by the cipher text.
        /// </summary>
        public string EncryptString(string code)
        {
            using var aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(syncMobileHelper.DeviceUniqueID ?? string.Empty));
            aes.GenerateIV();

            byte[] plain = Encoding.UTF8.GetBytes(code ?? string.Empty);
            byte[] cipher = aes.EncryptCbc(plain, aes.IV);

            byte[] result = new byte[aes.IV.Length + cipher.Length];
            Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
            Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
            return Convert.ToBase64String(result);
        }
    }
}
