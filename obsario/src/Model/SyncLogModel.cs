/*
 * Records one sync run of a mobile device. DateEnd stays null while the run has not finished, and
 * Result holds its outcome as text.
 */
using System;

namespace obsario.Model
{
    [obsario.Attributes.SkipTypeScriptGeneration]
    public class SyncLogModel : obsarioModel
    {
        public System.DateTime? DateEnd { get; set; } = null;
        public System.DateTime DateStart { get; set; } = default(System.DateTime);
        public int ID { get; set; } = default(int);
        public int MobileDeviceID { get; set; } = default(int);
        public string Result { get; set; } = default(string);
    }
}
