/*
 * Describes one row of an export file by its ExportAccFileID, its position RowOrder and a Type
 * string.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class ExportAccRowModel : obsarioModel
    {
        public int ExportAccFileID { get; set; }
        public int ID { get; set; }
        public short RowOrder { get; set; }
        public string Type { get; set; }
    }
}
