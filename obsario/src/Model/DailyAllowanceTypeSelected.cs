/*
 * Records the chosen daily allowance type and its optional host place name and ID.
 */
namespace obsario.Model
{
    public class DailyAllowanceTypeSelected
    {
        public string Type { get; set; }
        public string HostPlaceInputName { get; set; }
        public int? HostPlaceID { get; set; }
    }
}
