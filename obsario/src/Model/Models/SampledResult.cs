/*
 * Pairs a list of items with a count that is set on its own, independently of the list's length.
 */
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Model.Models
{
    [SkipTypeScriptGeneration]
    public class SampledResult<T> where T : class
    {
        public List<T> Result { get; set; }
        public int TotalCount { get; set; }
    }
}
