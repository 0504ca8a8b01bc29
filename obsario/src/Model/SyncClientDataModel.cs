/*
 * Records one queued call from a mobile device: a class name, a method name and its parameters as
 * a string, with the time it was inserted.
 */
using System;

namespace obsario.Model
{
    [obsario.Attributes.SkipTypeScriptGeneration]
    public class SyncClientDataModel : obsarioModel
    {
        public string ClassName { get; set; } = default(string);
        public int ID { get; set; } = default(int);
        public System.DateTime InsertionDate { get; set; } = default(System.DateTime);
        public string MethodName { get; set; } = default(string);
        public int MobileDeviceID { get; set; } = default(int);
        public string Parameters { get; set; } = default(string);
    }
}
