/*
 * Plain record of one public holiday date for the country given by CountryID, with no logic.
 */
using System;

namespace obsario.Model
{
    public class PublicDayOffModel : obsarioModel
    {
        public int CountryID { get; set; } = default(int);
        public System.DateTime Date { get; set; } = default(System.DateTime);
        public int ID { get; set; } = default(int);
    }
}
