/*
 * Carries three independent advance flags, covering the accounting file, the transfer file and
 * auto accounting, all false until set.
 */
using obsario.Attributes;

namespace obsario.Model.Models;

[SkipTypeScriptGeneration]
public class AdvancesCompanyOptions
{
    public bool ShouldGenerateAccountingFile { get; set; }
    public bool ShouldGenerateTransferFile { get; set; }
    public bool AutoAccountingEnabled { get; set; }
}
