/*
 * Maps single sign-on identity provider settings per account, with entity ID, metadata path and
 * binding type, to the SsoIdentityProviders table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("SsoIdentityProviders")]
public class SsoIdentityProvider
{
    [PrimaryKey]
    public int ID { get; set; }


    public string FriendlyName { get; set; }


    public string EntityID { get; set; }


    public string MetadataPath { get; set; }


    public string BindingType { get; set; }


    public bool? UseLoginField { get; set; }


    public bool? FederateLogout { get; set; }


    public int AccountID { get; set; }


    /// <summary>
    /// sqlite-net stores a Guid as text; this one is nullable, so a row may have none.
    /// </summary>
    public System.Guid? GalratixID { get; set; }
}
