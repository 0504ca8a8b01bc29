/*
 * Validates multi-factor requests and shapes their results. EnsureIsValid first checks that an
 * entity ID and type are present, then asks the provider whether the user holds privileges on that
 * entity, throwing a coded obsarioException at either step. SetupForDevice fills a request from a
 * mobile device. MfaResponse can only be created through Success or Failure.
 */
namespace obsario.Model
{
    using obsario.Exceptions;
    using obsario.Provider;
    using System;
    using System.Threading.Tasks;

    public class MfaRequest
    {
        public int EntityId { get; set; }

        public string EntityType { get; set; }

        public async Task EnsureIsValid(IUserMfaForEntityProvider userMfaForEntityProvider)
        {
            // Checked before the provider call, so the provider is never asked about ID 0 or a
            // blank type. Whitespace-only text counts as blank.
            if (EntityId == 0 || string.IsNullOrWhiteSpace(EntityType))
            {
                throw new obsarioException("MFA_ERROR_ENTITYID_IS_REQUIRED");
            }

            if (!await userMfaForEntityProvider.IsUserInPrivileges(EntityId, EntityType))
            {
                throw new obsarioException("MFA_ERROR_USER_IS_NOT_ALLOWED");
            }
        }

        [obsario.Attributes.SkipTypeScriptProperty]
        public string DeviceName { get; set; }

        /// <summary>
        /// Reads ID and ReadableName from the device, so a null device throws
        /// NullReferenceException.
        /// </summary>
        public static MfaRequest SetupForDevice(MobileDeviceModel device)
        {
            return new()
            {
                EntityId = device.ID,
                DeviceName = device.ReadableName,
                EntityType = "MobileVerified",
            };
        }
    }

    public class MfaResponse
    {
        public bool IsSuccess { get; set; }

        public string Error { get; set; }

        private MfaResponse() { }

        /// <summary>
        /// A null expireOn becomes DateTime.MinValue. Failure leaves ExpireOn at its default, which
        /// is the same value, so both report MinValue when no expiry is given.
        /// </summary>
        public static MfaResponse Success(string token = "", DateTime? expireOn = null) => new MfaResponse()
        {
            IsSuccess = true,
            Token = token,
            ExpireOn = expireOn ?? DateTime.MinValue,
        };

        /// <summary>
        /// Leaves IsSuccess false and Token null.
        /// </summary>
        public static MfaResponse Failure(string error) => new MfaResponse()
        {
            Error = error,
        };

        [obsario.Attributes.SkipTypeScriptProperty]
        public DateTime ExpireOn { get; set; }

        [obsario.Attributes.SkipTypeScriptProperty]
        public string Token { get; set; }
    }
}
