/*
 * Holds a saved chart widget: chart type, axis and filter strings, the account and creating user,
 * and an optional reporting file by ID and by object.
 */
namespace obsario.Model
{
    public class ChartWidgetModel : obsarioModel
    {
        public int AccountID { get; set; }

        public string ChartType { get; set; }

        public int CreationUserID { get; set; }

        public string Filter { get; set; }

        public int ID { get; set; }

        public string Name { get; set; }

        public int? ReportingFileID { get; set; }

        public ReportingFileModel ReportingFile { get; set; }

        public string XAxis { get; set; }

        public string YAxis { get; set; }
    }
}
