/*
 * Holds one JSON package received from a mobile device. DateProcessing stays null until the
 * package has been processed, and UniqueID identifies the package.
 */
using System;

namespace obsario.Model
{
    [obsario.Attributes.SkipTypeScriptGeneration]
    public class SyncClientPackageModel : obsarioModel
    {
        public System.DateTime DateCreation { get; set; } = default(System.DateTime);
        public System.DateTime? DateProcessing { get; set; } = null;
        public long ID { get; set; } = default(long);
        public string Json { get; set; } = default(string);
        public int MobileDeviceID { get; set; } = default(int);
        public string UniqueID { get; set; } = default(string);
    }
}
