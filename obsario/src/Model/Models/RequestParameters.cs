/*
 * Paging settings shared by request parameter types.
 */
using obsario.Attributes;

namespace obsario.Model.Models
{
    [SkipTypeScriptGeneration]
    public abstract class RequestParameters
    {
        private const int DefaultPageSize = 20;
        /// <summary>
        /// Page starts at 0 and PageSize at 20 unless a caller sets them.
        /// </summary>
        public int Page { get; set; } = 0;

        public int PageSize { get; set; } = DefaultPageSize;
    }
}
