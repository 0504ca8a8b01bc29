namespace obsario.Model.QueryOptions
{
    /// <summary>
    /// One expense that duplicates the expense being checked, with enough report data to point the
    /// user to it.
    /// </summary>
    public class ExpenseDoublonResult
    {
        /// <summary>
        /// The Id of the duplicate expense
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// The reference of the duplicate expense
        /// </summary>
        public string Reference { get; set; }
        /// <summary>
        /// The report number of the duplicated expense's expense report
        /// </summary>
        public int ReportNumber { get; set; }
        /// <summary>
        /// The name of the duplicated expense's expense report
        /// </summary>
        public string ReportName { get; set; }
        /// <summary>
        /// The id of the user whom the expense report belongs to
        /// </summary>
        public int AffectedUserID { get; set; }
    }
}
