/*
 * Describes filters for export accounting variables. Nullable flags narrow by usage, and a code
 * list, a report master type and an application module narrow further.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class ExportAccVariableQueryOptions
{
    public bool? IsForCounterPart { get; set; }
    public bool? IsForCharge { get; set; }
    public bool? IsForTaxe { get; set; }
    public bool? IsForHeader { get; set; }
    public bool? IsAvailableIfRegrouped { get; set; }

    public bool? IsForReporting { get; set; }
    public bool? IsForAccounting { get; set; }
    public List<string> Codes { get; set; }
    public string ReportMasterType { get; set; }

    /// <summary>
    /// AppModule is a nullable enum, so null means no module was given.
    /// </summary>
    [SkipTypeScriptProperty]
    public AppModules? AppModule { get; set; }
}
