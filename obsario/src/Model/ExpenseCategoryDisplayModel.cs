/*
 * Display row for an expense category: IDs, report type, linked company IDs, name, meal flags,
 * icon colors and glyph, type and accounting account.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class ExpenseCategoryDisplayModel
    {
        public int ID { get; set; }
        public int ExpenseReportTypeID { get; set; }
        public List<int> CompanyIDs { get; set; } // corporations affectées
        public string Name { get; set; }
        /// <summary>
        /// Independent flags; nothing here derives one from the other.
        /// </summary>
        public bool IsAxeCatSpeRestoMealType { get; set; }
        public bool IsMealType { get; set; }
        public string ReportTypeName { get; set; }
        public string IconBgColor { get; set; }
        public string IconGlyph { get; set; }
        public string IconTextColor { get; set; }
        public string Type { get; set; }
        public string AccountingAccount { get; set; }
    }
}
