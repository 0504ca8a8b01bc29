/*
 * Bundles the companies, axes and users of an export into one object, with one list for each kind.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class ExportDataModel
    {
        public List<CompanyModel> Companies { get; set; }

        public List<AxeModel> Axes { get; set; }

        public List<UserExportModel> Users { get; set; }
    }
}
