/*
 * Maps user quantities added to a plan subscription, with the addition date and the adding user,
 * to the PlanSubscriptionResellerUserAdds table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanSubscriptionResellerUserAdds")]
public class PlanSubscriptionResellerUserAdd
{
    [PrimaryKey]
    public int ID { get; set; }


    public DateTime AdditionDate { get; set; }


    public int QtyAdded { get; set; }


    public int UserID { get; set; }
    public int PlanSubscriptionID { get; set; }
}
