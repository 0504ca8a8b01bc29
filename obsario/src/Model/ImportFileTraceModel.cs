/*
 * Traces one imported file: its path, type, status, row count, upload time, import start and end,
 * delayed flag, the user and the real user's mail. It is excluded from TypeScript generation.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ImportFileTraceModel : obsarioModel
    {
        public int AccountID { get; set; }
        public string FileName { get; set; }
        public string FullPath { get; set; }
        public int ID { get; set; }
        public DateTime? ImportEndDate { get; set; }
        public DateTime? ImportStartDate { get; set; }
        public bool IsDelayed { get; set; }
        public string RealUserMail { get; set; }
        public int RowCount { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public DateTime UploadDate { get; set; }
        public int UserID { get; set; }

        /// <summary>
        /// The fields from here on hold user, country and company details shown with the trace,
        /// beside the stored trace columns.
        /// </summary>
        public string FacturationName { get; set; }
        public string Flag { get; set; }
        public string CountryName { get; set; }
        public string UserFirstName { get; set; }
        public string UserLastName { get; set; }
        public string UserMail { get; set; }
        public string RealUserFirstName { get; set; }
        public string RealUserLastName { get; set; }
        public string FirstCompany { get; set; }
    }
}
