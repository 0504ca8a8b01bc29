/*
 * Reads a JWT's expiry without validating it and returns the value in UTC, or null when the string
 * is not a readable JWT.
 */
using System.IdentityModel.Tokens.Jwt;

namespace obsario.Mobile.Core.Services.Authentication
{
    public static class JwtDecoder
    {
        public static DateTime? GetExpiration(string token)
        {
            var securityToken = _ReadToken(token);
            if (securityToken != null)
            {
                _ = securityToken.ValidTo;
                return securityToken.ValidTo.ToUniversalTime();
            }
            return null;
        }

        static JwtSecurityToken? _ReadToken(string token)
        {
            var tokenHandler = new JwtSecurityTokenHandler();
            if (!tokenHandler.CanReadToken(token))
                return default;
            // ReadToken only parses the token; it does not check the signature or its lifetime.
            return tokenHandler.ReadToken(token) as JwtSecurityToken;
        }
    }
}
