using System;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    /// <summary>
    /// The web app session cookie and the local time it stops being used.
    /// </summary>
    public sealed class CookieInfo
    {
        public const string AuthCookieName = ".ASPXAUTH";

        public string Name { get; set; } = AuthCookieName;

        public string Value { get; set; }

        public DateTime Expiration { get; set; }

        public bool IsValid(DateTime now) => !string.IsNullOrEmpty(Value) && Expiration > now;
    }
}
