/*
 * Describes one selected column or sort entry of a reporting file, linked to its parent by
 * ReportingFileID. ColOrder gives its position; ReportingFileModel.ReportingSelectedDatas holds a
 * list of these.
 */
using System;

namespace obsario.Model
{
    public class ReportingDataOrSortModel : obsarioModel
    {
        public int? AxeID { get; set; } = null;
        public string AxeSpecificCase { get; set; } = default(string);
        public short ColOrder { get; set; } = default(short);
        /// <summary>
        /// Tri-state: null means no choice was stored, as distinct from false.
        /// </summary>
        public System.Nullable<bool> DoSubTotals { get; set; } = null;
        public int ExportAccVariableID { get; set; } = default(int);
        public int ID { get; set; } = default(int);
        public string PeriodSort { get; set; } = default(string);
        public string ReportingDataOrSortType { get; set; } = default(string);
        public int ReportingFileID { get; set; } = default(int);
    }
}
