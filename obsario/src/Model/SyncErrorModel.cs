/*
 * Records one sync error for a mobile device, with its code, its message and the UniqueID of the
 * package it belongs to.
 */
using System;

namespace obsario.Model
{
    [obsario.Attributes.SkipTypeScriptGeneration]
    public class SyncErrorModel : obsarioModel
    {
        public System.DateTime CreationDate { get; set; } = default(System.DateTime);
        public string ErrorCode { get; set; } = default(string);
        public int ID { get; set; } = default(int);
        public string Message { get; set; } = default(string);
        public int MobileDeviceID { get; set; } = default(int);
        public string PackageUniqueID { get; set; } = default(string);
    }
}
