/*
 * Holds one SQL statement with positional '?' marks, its parameter values and its type. ToString
 * inlines the parameters for display.
 */
using obsario.Attributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace obsario.Sync
{
    [SkipTypeScriptGeneration]
    public class SqlLine 
    {
        /// <summary>
        /// Replaces each '?' in turn with the next parameter in single quotes, so "a=? AND b=?"
        /// with ["1","x"] gives "a='1' AND b='x'". Every '?' counts, and having fewer parameters
        /// than marks throws.
        /// </summary>
        public override string ToString()
        {
            var s = string.Empty;
            var p = 0;
            var i = 0;
            var j = Sql.IndexOf('?');
            while (j > -1)
            {
                s += Sql.Substring(i, j-i) + "'" + Parameters[p] + "'";
                p++;
                i = j + 1;
                j = Sql.IndexOf('?', i);
            }
            s += Sql.Substring(i);
            return s;
        }

        public string Sql { get; set; }

        /// <summary>
        /// Left out of JSON, so a deserialized SqlLine has a null ModelType.
        /// </summary>
        [JsonIgnore]
        public TypeInfo ModelType { get; set; }

        public SqlLineType Type { get; set; }

        public List<string> Parameters {get;set;}
    }
}
