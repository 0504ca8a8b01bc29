/*
 * Input for creating a balance account: a name and the ID of its legal entity.
 */
using obsario.Attributes;

namespace obsario.Model.Models;

[SkipTypeScriptResourceGeneration]
public class BalanceAccountForCreation
{
    public string Name { get; set; }
    public int LegalEntityId { get; set; }
}
