/*
 * Maps public days off, one date and country per row, to the PublicDayOffs table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PublicDayOffs")]
public class PublicDayOff
{
    [PrimaryKey]
    public int ID { get; set; }
    public DateTime Date { get; set; }
    public int CountryID { get; set; }
}
