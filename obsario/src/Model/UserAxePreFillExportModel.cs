/*
 * Holds one axe prefill for a user export: the AxeID plus code, type and TradCodeValue strings.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class UserAxePreFillExportModel
    {
        public int AxeID { get; set; }

        public string TradCodeValue { get; set; }

        public string Code { get; set; }

        public string Type { get; set; }                
    }
}
