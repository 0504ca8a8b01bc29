/*
 * Adds a sort field and a sort direction, both free strings, to the paging settings inherited from
 * RequestParameters.
 */
using obsario.Attributes;

namespace obsario.Model.Models
{
    [SkipTypeScriptGeneration]
    public class IssuedCardRequestParameters : RequestParameters
    {
        public string SortBy { get; set; }
        public string SortDirection { get; set; }
    }
}
