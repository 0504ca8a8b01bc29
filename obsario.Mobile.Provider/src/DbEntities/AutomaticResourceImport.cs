/*
 * Maps the single FileExtension column of the AutomaticResourceImports table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AutomaticResourceImports")]
    public class AutomaticResourceImport
    {
        public string FileExtension { get; set; }
    }
}
