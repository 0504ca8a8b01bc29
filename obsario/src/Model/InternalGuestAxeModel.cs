/*
 * Holds a company ID and an AddDuringInput flag that defaults to false.
 */
namespace obsario.Model {
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class InternalGuestAxeModel {

        public int CompanyID { get; set; }
        public bool AddDuringInput { get; set; } = false;
    }
}
