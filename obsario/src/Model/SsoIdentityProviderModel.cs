/*
 * Holds the single sign-on settings of one identity provider for an account: the entity and
 * metadata fields, plus the tenant, authority, client and scope fields. The nullable flags leave
 * an option unset as null rather than false. IdentityProviderType is free text and nothing here
 * checks it.
 */
using System;

namespace obsario.Model
{
    public class SsoIdentityProviderModel : obsarioModel
    {
        public int AccountID { get; set; } = default(int);
        public bool? AutomaticUserActivation { get; set; } = null;
        public string BindingType { get; set; } = default(string);
        public string EntityID { get; set; } = default(string);
        public bool? FederateLogout { get; set; } = null;
        public string FriendlyName { get; set; } = default(string);
        public int ID { get; set; } = default(int);
        public Guid? GalratixID { get; set; } = null;
        public string MetadataPath { get; set; } = default(string);
        public bool? UseLoginField { get; set; } = null;
        public string TenantId { get; set; } = default(string);
        public string IdentityProviderType { get; set; } = default(string);
        public string Authority { get; set; } = default(string);
        public string ClientId { get; set; } = default(string);
        public string ClientSecret { get; set; } = default(string);
        public string Scope { get; set; } = default(string);
    }
}
