/*
 * Declares report exports: CSV by report and export ID, the receipts of a report, and PDF streams
 * for rebillable expenses, vehicles and reports.
 */
using obsario.Model;
using System;
using System.Collections.Generic;

namespace obsario.Manager
{
    public interface IExportManager : In2fManager
    {
        ExportStream GetCSV(int reportID, int exportID);

        List<DocumentModel> GetReceipts(int reportID);

        /// <summary>
        /// companyID is nullable here, and in the file variant below both vehicleId and companyId
        /// are optional filters.
        /// </summary>
        ExportStream GetPDFRebillableReport(List<ExpensePdfModel> expenses, int? companyID, string axeValueName, string axeName);

        ExportStream GetPDFVehicleReport(int vehicleID, DateTime from, DateTime to);

        ExportStream GetPDFRebillableReportFile(DateTime from, DateTime to, int? vehicleId, int? companyId);

        List<ExportStream> GetPDFReports(List<int> reportIDs, bool showUserMail = false);
    }
}
