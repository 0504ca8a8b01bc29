/*
 * Basic legal entity data: name, intra-community VAT number, country ID and currency ID (long).
 */
using obsario.Attributes;

namespace obsario.Model.Models;

[SkipTypeScriptGeneration]
public class LegalEntityBaseInfo
{
    public string Name { get; set; }
    public string IntraCommunityVat { get; set; }
    public int CountryId { get; set; }
    public long DeviseId { get; set; }
}
