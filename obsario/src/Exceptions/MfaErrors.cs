/*
 * Defines the error codes for multi-factor authentication failures as string constants, so callers
 * raise and compare them by name rather than by repeating the literals.
 */
namespace obsario.Exceptions
{
    public static class MfaErrors
    {
        public const string EntityIdRequired = "MFA_ERROR_ENTITYID_IS_REQUIRED";
        public const string CodeRequired = "MFA_ERROR_CODE_IS_REQUESTED";
        public const string CodeInvalid = "MFA_ERROR_CODE_IS_INVALID";
        public const string CodeExpired = "MFA_ERROR_CODE_HAS_EXPIRED";
        public const string NoMfaForEntity = "MFA_ERROR_NO_MFA_FOR_ENTITY";
        public const string EntityNotFound = "MFA_ERROR_ENTITY_NOT_FOUND";
        public const string UserIsBlock = "MFA_ERROR_USER_IS_BLOCKED";
        public const string EntityNotAllowed = "MFA_ERROR_USER_IS_NOT_ALLOWED";
    }
}
