/*
 * Maps quantity additions made to a plan option subscription, linked by PlanOptionSubscriptionID,
 * to the PlanOptionSubscriptionAddons table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanOptionSubscriptionAddons")]
public class PlanOptionSubscriptionAddon
{
    [PrimaryKey]
    public int ID { get; set; }


    public DateTime AdditionDate { get; set; }


    public int Qty { get; set; }


    public int PlanOptionSubscriptionID { get; set; }


    /// <summary>
    /// Both user links are nullable, so an addon can name either one, both or neither.
    /// </summary>
    public int? UserID { get; set; }


    public int? AdminUserID { get; set; }


    public DateTime? Deleted { get; set; }
}
