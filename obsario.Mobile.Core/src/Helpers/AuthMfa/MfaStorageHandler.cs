/*
 * Saves and loads a user's MFA token information in secure storage as JSON, keyed by the user id
 * plus a suffix; for example, user 42 is stored under "42_Mfa". When nothing is stored, reading
 * returns MobileMfaInfo.None instead of null.
 */
using System.Threading.Tasks;
using obsario.Model;
using Newtonsoft.Json;

namespace obsario.Mobile.Core.Helpers.AuthMfa
{
    public class MfaStorageHandler
    {
        private const string MfaStorageKeySuffix = "_Mfa";

        private readonly ISecureStorage secureStorage;

        public MfaStorageHandler(ISecureStorage secureStorage)
        {
            this.secureStorage = secureStorage;
        }

        public async Task WriteAsync(int userId, MobileMfaInfo mfaInfo)
        {
            await secureStorage.SetAsync($"{userId}{MfaStorageKeySuffix}", JsonConvert.SerializeObject(mfaInfo));
        }

        public async Task<MobileMfaInfo> ReadAsync(int userId)
        {
            var mfaJson = await secureStorage.GetAsync($"{userId}{MfaStorageKeySuffix}");

            return string.IsNullOrEmpty(mfaJson)
                ? MobileMfaInfo.None
                : JsonConvert.DeserializeObject<MobileMfaInfo>(mfaJson);
        }
    }
}
