/*
 * Describes an external connector in a category, with name, logo, module name, hint code, display
 * order and an IsImport flag.
 */
namespace obsario.Model
{
    public class ExternalConnectorModel : obsarioModel
    {
        public int ExternalConnectorCategoryID { get; set; }
        public string HintTradCode { get; set; }
        public int ID { get; set; }
        public bool IsImport { get; set; }
        public string Logo { get; set; }
        public string ModuleName { get; set; }
        public string Name { get; set; }
        public short Order { get; set; }
    }
}
