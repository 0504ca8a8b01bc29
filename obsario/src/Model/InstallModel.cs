/*
 * Records an app installation: device details, Android build and version, screen size, language,
 * optional contact mail and VAT, demo flag and expense usage counts. It is excluded from
 * TypeScript generation.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class InstallModel : obsarioModel
    {
        public bool AllowContact { get; set; }
        public string AndroidBuild { get; set; }
        public string AndroidVersion { get; set; }
        public DateTime DateInstall { get; set; }
        public DateTime? DateUpdate { get; set; }
        public bool Demo { get; set; }
        public string DeviceBrand { get; set; }
        public string DeviceGuid { get; set; }
        public string DeviceModel { get; set; }
        public int? ExpensesCount { get; set; }
        public int? ExpensesCountLast30Days { get; set; }
        public DateTime? FirstExpense { get; set; }
        public int ID { get; set; }
        public string Language { get; set; }
        public DateTime? LastExpense { get; set; }
        public string Mail { get; set; }
        /// <summary>
        /// ScreenX and ScreenY are nullable, so an install may lack screen size.
        /// </summary>
        public int? ScreenX { get; set; }
        public int? ScreenY { get; set; }
        public string Vat { get; set; }
        public int Version { get; set; }
    }
}
