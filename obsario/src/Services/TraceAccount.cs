/*
 * Pairs an optional account ID with a database name. The constructor sets both, and the public
 * setters can still change them afterwards.
 */
using obsario.Attributes;

namespace obsario.Services
{
    [SkipTypeScriptGeneration]
    public class TraceAccount
    {
        public int? AccountId { get; set; }

        public string DbName { get; set; }

        public TraceAccount(int? accountId, string dbName)
        {
            this.AccountId = accountId;
            this.DbName = dbName;
        }
    }
}
