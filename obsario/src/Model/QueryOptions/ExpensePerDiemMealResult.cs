namespace obsario.Model.QueryOptions
{
    /// <summary>
    /// One per diem meal expense that clashes with the one being checked, with the report it
    /// belongs to and that report's user.
    /// </summary>
    public class ExpensePerDiemMealResult
    {
        /// <summary>
        /// The Id of the duplicate per diem meal expense
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// The reference of the duplicate per diem meal expense
        /// </summary>
        public string Reference { get; set; }
        /// <summary>
        /// The report number of the duplicated per diem meal expense's expense report
        /// </summary>
        public int ReportNumber { get; set; }
        /// <summary>
        /// The name of the duplicated per diem meal expense's expense report
        /// </summary>
        public string ReportName { get; set; }
        /// <summary>
        /// The id of the user whom the concerned per diem meal expense report belongs to
        /// </summary>
        public int AffectedUserID { get; set; }
    }
}
