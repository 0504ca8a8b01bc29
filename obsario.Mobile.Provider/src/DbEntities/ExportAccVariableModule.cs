/*
 * Links an ExportAccVariableID to an AppModules value with accounting and reporting switches; the
 * key property is named Id, so its column is Id.
 */
using SQLite;
using obsario.Model;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExportAccVariableModules")]
    public class ExportAccVariableModule
    {
        [PrimaryKey]
        public int Id { get; set; }
        public AppModules AppModule { get; set; }
        public int ExportAccVariableID { get; set; }
        public bool IsForAccounting { get; set; }
        public bool IsForReporting { get; set; }

    }
}
