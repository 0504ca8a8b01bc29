namespace Galratix.Auth.Public
{
    /// <summary>
    /// Galratix auth API type named by IGalratixAuthProvider; no caller reads its members.
    /// </summary>
    public class PasswordRules
    {
    }
}
