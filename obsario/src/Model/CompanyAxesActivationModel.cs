/*
 * Pairs an ID with a country ID for axes activation.
 */
namespace obsario.Model
{
    public class CompanyAxesActivationModel
    {
        public int ID { get; set; } 
        public int CountryID { get; set; } 
    }
}
