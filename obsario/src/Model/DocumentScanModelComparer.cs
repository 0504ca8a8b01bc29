/*
 * A document scan extended with its scan lists and a selection flag, joining the list names into
 * one text.
 */
using obsario.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class DocumentScanModelComparer : DocumentScanModel
    {
        public List<DocumentScanListModel> DocumentScanLists { get; set; }
        public bool IsSelected { get; set; }
        /// <summary>
        /// Sorts the lists by ID, then appends "\n" after every name except the last, e.g. IDs 2
        /// "B" and 1 "A" give "A\nB". An empty list gives "", and a null DocumentScanLists throws.
        /// </summary>
        public string DocumentScanListsBinding {
            get
            {
                var sb = new StringBuilder();
                var sorted = DocumentScanLists.OrderBy(d => d.ID).ToList();
                foreach (var doc in sorted)
                {
                    sb.Append(doc.Name);

                    if (sorted[sorted.Count - 1] != doc) sb.Append("\n");
                }
                return sb.ToString();
            } 
        }
    }
}
