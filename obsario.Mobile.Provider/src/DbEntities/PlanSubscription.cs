/*
 * Maps an account's subscription to a plan to the PlanSubscriptions table. A row holds its dates,
 * an active flag, customer company details, the user quantity and commitment, and the IDs of the
 * price and discounts that apply. The price and discount links are nullable integers, so a
 * subscription can exist with none of them.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("PlanSubscriptions")]
public class PlanSubscription
{
    [PrimaryKey]
    public int ID { get; set; }

    public int AccountID { get; set; }

    public int PlanID { get; set; }


    public bool? IsTemporary { get; set; }

    public string SellsType { get; set; }

    public string TrialStatus { get; set; }


    public DateTime SubscriptionDate { get; set; }
    public DateTime SubscriptionStartDateIncluded { get; set; }
    /// <summary>
    /// Nullable, so a subscription can be stored with no end date, while the start date always
    /// holds a value.
    /// </summary>
    public DateTime? SubscriptionEndDateIncluded { get; set; }
    public DateTime? TDBAlertDate { get; set; }


    public bool IsActiveSubscription { get; set; }


    public string CustomerCompanyName { get; set; }

    public string CustomerCompanyAdress { get; set; }

    public string CustomerCompanyNumVAT { get; set; }

    public int CustomerCountryID { get; set; }

    public bool CustomerIsProfessional { get; set; }


    public int UserQty { get; set; }

    public short CommitmentDuration { get; set; }

    public int? PlanDiscountUserVolumeID { get; set; }
    public int? PlanDiscountCommitmentID { get; set; }
    public int? PlanDiscountPromoID { get; set; }

    public int? PlanPublicPriceID { get; set; }

    public int UserID { get; set; }


    public string TechnicalOrDoubleTimeout { get; set; }


    public string CustomerCompanyCity { get; set; }
    public string CustomerCompanyZipCode { get; set; }

    public int? UserAdded { get; set; }
}
