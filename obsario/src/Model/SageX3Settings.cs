/*
 * Groups the connection settings for an external service: a certificate path and password, an auth
 * username and password, a support mail address, an endpoint and a pool alias.
 */
namespace obsario.Model
{
    public class SageX3Settings
    {
        public string SageX3CertificatePath { get; set; }
        public string SageX3CertificatePassword { get; set; }
        public string SageX3AuthUsername { get; set; }
        public string SageX3AuthPassword { get; set; }
        public string SupportMail { get; set; }
        public string EndPoint { get; set; }
        public string PoolAlias { get; set; }
    }
}
