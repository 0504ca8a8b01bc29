/*
 * Legal entity and contact data gathered for an external partner: identifiers, name, address,
 * country code, tax number, a person's name, birth date and email, an optional tenant id and an
 * IBAN-creation flag.
 */
using System;
using obsario.Attributes;

namespace obsario.Model
{
  [SkipTypeScriptGeneration]
  public class LegalEntityDataForExternalPartner
  {
    public int Id { get; set; }
    public int LegalEntityId { get; set; }
    public int AccountId { get; set; }
    public string Name { get; set; }
    public AddressModel Address { get; set; }
    public string CountryCode { get; set; }
    public string TaxNumber { get; set; }
    public string ExternalId { get; set; }
    public string LegalEntityName { get; set; }
    public DateTime BirthDate { get; set; }
    public string LastName { get; set; }
    public string FirstName { get; set; }
    public string EMail { get; set; }
    /// <summary>
    /// Nullable, so a record may have no tenant.
    /// </summary>
    public Guid? TenantId { get; set; }
    public bool CanCreateIban { get; set; }
  }
}
