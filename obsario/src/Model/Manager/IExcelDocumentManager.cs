/*
 * Returns the header column names read from an Excel file stream.
 */
using System.Collections.Generic;
using System.IO;

namespace obsario.Model.Manager
{
    public interface IExcelDocumentManager
    {
        List<string> GetHeaderColumnInFile(Stream fileStream, int headerColumnIndex);
    }
}
