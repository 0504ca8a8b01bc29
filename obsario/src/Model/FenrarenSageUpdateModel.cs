/*
 * Records one update call with its method name, creating and updated users, and processing date,
 * code and message. It is excluded from TypeScript generation.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class FenrarenSageUpdateModel : obsarioModel
    {
        public DateTime CreationDate { get; set; }
        public int CreationUserID { get; set; }
        public int ID { get; set; }
        public string MethodName { get; set; }
        public string ProcessingCode { get; set; }
        public DateTime? ProcessingDate { get; set; }
        public string ProcessingMessage { get; set; }
        public int UpdatedUserID { get; set; }
    }
}
