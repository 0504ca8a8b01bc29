using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace obsario.common.CsvHelper
{
    /// <summary>
    /// One line of a CSV file, its cells in order.
    /// </summary>
    public class CsvRow : List<string>
    {
    }

    /// <summary>
    /// Writes rows to a stream with the given separator; a cell holding the separator, a quote or
    /// a line break is quoted, its quotes doubled. The stream stays open after the writer.
    /// </summary>
    public class CsvFileWriter : StreamWriter
    {
        private readonly char separator;

        public CsvFileWriter(Stream stream, char separator = ';', Encoding encoding = null)
            : base(stream, encoding ?? new UTF8Encoding(false), 1024, true)
        {
            this.separator = separator;
        }

        public void WriteRow(CsvRow row)
        {
            WriteLine(string.Join(separator.ToString(), row.Select(quote)));
        }

        private string quote(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value.IndexOfAny(new[] { separator, '"', '\r', '\n' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
