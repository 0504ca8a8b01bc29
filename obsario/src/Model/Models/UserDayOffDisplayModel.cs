/*
 * Display shape for a user's day off: start and end dates, with strings marking morning or
 * afternoon at each end. UserID is nullable and ID is 64-bit.
 */
using obsario.Attributes;
using System;

namespace obsario.Model.Models
{
    [SkipTypeScriptResourceGeneration]
    public class UserDayOffDisplayModel
    {
        public Int64 ID { get; set; }
        public Nullable<int> UserID { get; set; }
        public string UserName { get; set; }
        public string UserMail { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public string Type { get; set; }
        public string MorningOrAfternoonStart { get; set; }
        public string MorningOrAfternoonEnd { get; set; }
    }
}
