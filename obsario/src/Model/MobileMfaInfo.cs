/*
 * Holds a mobile MFA token with its entity ID and expiry. None returns one shared static instance
 * with ExpireOn at DateTime.MinValue, so IsExpired is true for it at any time, and every caller
 * gets that same object.
 */
namespace obsario.Model
{
    using System;

    [obsario.Attributes.SkipTypeScriptGeneration]
    public class MobileMfaInfo
    {
        public static MobileMfaInfo None => none;

        public int EntityId { get; set; }

        public string Token { get; set; }

        public DateTime ExpireOn { get; set; }

        /// <summary>
        /// Already expired at the exact ExpireOn instant. The comparison uses ticks and ignores
        /// DateTime.Kind.
        /// </summary>
        public bool IsExpired(DateTime currentDateTime) => ExpireOn <= currentDateTime;

        private static MobileMfaInfo none = new()
        {
            Token = string.Empty,
            ExpireOn = default,
        };
    }
}
