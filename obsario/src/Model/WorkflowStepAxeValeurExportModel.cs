/*
 * Holds a code, a person string and an optional Id for export.
 */
using obsario.Attributes;

namespace obsario.Model
{
    public class WorkflowStepAxeValeurExportModel
    {
        public string Code { get; set; }
        public string Person { get; set; }
        public int? Id { get; set; }
    }
}
