/*
 * Contract for saving import file traces and reading them back, either delayed ones by date range
 * and search text or all with optional filters.
 */
using System;
using System.Collections.Generic;
using obsario.Model;
namespace obsario.Provider
{
    /// <summary>
    /// Provider for import files traces
    /// </summary>
    public interface IImportFileTraceProvider
    {
        void Save(ImportFileTraceModel importFileTrace);
        List<ImportFileTraceModel> GetDelayedFromSearch(DateTime startDate, DateTime endDate, string search);
        /// <summary>
        /// Each filter is optional and defaults to null.
        /// </summary>
        List<ImportFileTraceModel> GetAll(bool? delayed = null, string typeImport = null, string status = null);
    }
}
