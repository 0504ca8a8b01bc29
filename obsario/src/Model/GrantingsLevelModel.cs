/*
 * Names one numbered level within a company.
 */
namespace obsario.Model
{
    using obsario.Attributes;

    [SkipTypeScriptResourceGeneration]
    public class GrantingsLevelModel
    {
        public int CompanyID { get; set; }
        public int Level { get; set; }
        public string Name { get; set; }
    }
}
