/*
 * Marks an export variable as usable for accounting and/or reporting; note that its key property
 * is spelled Id, not ID.
 */
namespace obsario.Model
{
    public class ExportAccVariableModuleModel : obsarioModel
    {
        public int ExportAccVariableID { get; set; }
        public int Id { get; set; }
        public bool IsForAccounting { get; set; }
        public bool IsForReporting { get; set; }
    }
}
