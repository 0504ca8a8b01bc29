/*
 * Builds the advance auto-accounting settings of a company from its CompanyModel. The constructor
 * stores the company and then calls computeAutoAccountingSettings. That method fills
 * SchedulingInfos by deserializing the JSON ExtraParameters of the company's Advances automatic
 * accounting entry. It then reads two company parameters by key. Any value that is missing or
 * cannot be used leaves its property at the default.
 */
using System.Linq;
using Newtonsoft.Json;

namespace obsario.Model.Models
{
    public class AdvanceAutoAccountingSettings
    {
        private readonly CompanyModel _company;

        public AdvanceAutoAccountingSettings(CompanyModel companyModel)
        {
            // A null company leaves _company null and every property at its default (false, null,
            // null). The lookups are skipped because they would dereference _company.
            if (companyModel == null)
                return;
            // _company must be assigned before computeAutoAccountingSettings runs, because that
            // method reads it.
            _company = companyModel;
            computeAutoAccountingSettings();
        }

        public bool ExportAdvancesAutoAccounting { get; set; }
        public string ExportAdvancesAutoAccountingFiles { get; set; }
        public AutomaticAccountingSchedulingInfo SchedulingInfos { get; set; }

        private void computeAutoAccountingSettings()
        {
            // Only the first entry whose ResourceType is Advances is used. When there is no such
            // entry, or AutomaticAccountings is null, SchedulingInfos stays null.
            var schedulingInfo = _company.AutomaticAccountings?.FirstOrDefault(s => s.ResourceType == AutomaticAccountingResourceType.Advances);
            if (schedulingInfo != null)
            {
                SchedulingInfos = JsonConvert.DeserializeObject<AutomaticAccountingSchedulingInfo>(schedulingInfo.ExtraParameters);
            }

            // If the key appears more than once, the first match wins. bool.TryParse accepts
            // "true" or "false" in any letter case. A missing key, a null value or any other text
            // fails the parse and leaves the flag false.
            var autoAccountingParameter = _company.CompanyParameters?.FirstOrDefault(s => s.Key == "ExportAdvancesAutoAccounting")?.Value;
            if (bool.TryParse(autoAccountingParameter, out var exportAdvancesCompanyOption))
            {
                ExportAdvancesAutoAccounting = exportAdvancesCompanyOption;
            }
            var autoExportAdvancesFilesParameter = _company.CompanyParameters?.FirstOrDefault(s => s.Key == "ExportAdvancesAutoAccountingFiles");
            // A missing, null or empty value leaves ExportAdvancesAutoAccountingFiles null rather
            // than empty.
            if (!string.IsNullOrEmpty(autoExportAdvancesFilesParameter?.Value))
            {
                ExportAdvancesAutoAccountingFiles = autoExportAdvancesFilesParameter.Value;
            }
        }
    }
}
