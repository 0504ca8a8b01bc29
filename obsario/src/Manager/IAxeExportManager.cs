/*
 * Declares the export operations for an axe: Excel and CSV files by axe ID, text for a workflow
 * value, and a per-account check for duplicate connectors.
 */
using obsario.Model;

namespace obsario.Manager
{
    public interface IAxeExportManager
    {
        string WorkflowValueInExport(WorkflowModel workflow);
        AxeExportFileModel GetExcelExport(int axeID);
        AxeExportFileModel GetCSVExport(int axeID);
        bool HasDuplicateConnector(int accountID);
    }
}
