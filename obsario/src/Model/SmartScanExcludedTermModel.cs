/*
 * Plain record of one term linked to a company, with no logic.
 */
namespace obsario.Model
{
    public class SmartScanExcludedTermModel : obsarioModel
    {
        public int CompanyID { get; set; } = default(int);
        public int ID { get; set; } = default(int);
        public string Term { get; set; } = default(string);
        public string UniqueID { get; set; } = default(string);
    }
}
