/*
 * Result of cloning a template: the produced PerDiem plus lists of variable and location names
 * that were not mapped.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class CloneTemplateResultModel
    {
        public PerDiemModel PerDiem { get; set; }
        public List<string> NotMappedVariables { get; set; }
        public List<string> NotMappedLocation { get; set; }
        
    }
}
