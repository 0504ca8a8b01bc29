/*
 * Maps plan rows to the Plans table through sqlite-net, keyed by a caller-supplied integer ID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("Plans")]
public class Plan
{
    [PrimaryKey]
    public int ID { get; set; }


    public string Name { get; set; }

    public string AccountType { get; set; }

    public bool IsWebAvail { get; set; }
    public bool IsResellerAvail { get; set; }

    public int FreeTrialDuration { get; set; }
    public int ResellerDemoDuration { get; set; }


    /// <summary>
    /// Nullable, so a plan can be stored without a partner.
    /// </summary>
    public int? PartnerID { get; set; }
}
