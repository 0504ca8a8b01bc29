/*
 * Web service result listing the IDs of uploaded documents.
 */
using System.Collections.Generic;

namespace obsario.WebServices
{
    using obsario.Attributes;

    public class UploadResult : WebServiceResult
    {
        public List<string> UploadedDocumentIDs { get; set; }
    }
}
