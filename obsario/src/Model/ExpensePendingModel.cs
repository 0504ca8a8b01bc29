/*
 * Holds one pending expense as a synchronisable entity, selected by its initial condition for the
 * current user's rows whose Deleted column is null. Several of its captured values have different
 * types than in ExpenseModel. FuelVolume, HotelNights, HotelTaxAmount and TipAmount are numeric
 * here, where ExpenseModel stores them as strings.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("UserID = {UserID} and Deleted is null")]
    public class ExpensePendingModel : obsarioModel
    {
        [SyncEntityField] public decimal? AmountTTC { get; set; }
        [SyncEntityField] public string CategType { get; set; }
        [SyncEntityField] public System.DateTime CreationDate { get; set; }
        [SyncEntityField] public string CreationSource { get; set; }
        [SyncEntityField] public System.DateTime? Date { get; set; }
        [SyncEntityField] public System.DateTime? Deleted { get; set; }
        [SyncEntityField] public string Description { get; set; }
        [SyncEntityField] [SyncEntityReference(typeof(DeviseModel))] public long? DeviseID { get; set; }
        /// <summary>
        /// DocumentID is a string key, unlike the numeric references elsewhere in these models.
        /// </summary>
        [SyncEntityField] [SyncEntityReference(typeof(DocumentModel))] public string DocumentID { get; set; }
        [SyncEntityField] public decimal? FuelVolume { get; set; }
        [SyncEntityField] public int? HotelNights { get; set; }
        [SyncEntityField] public decimal? HotelTaxAmount { get; set; }
        [SyncEntityField][SyncEntityIdentifier] public int ID { get; set; }
        [SyncEntityField] public string Taxes { get; set; }
        [SyncEntityField] public decimal? TipAmount { get; set; }
        [SyncEntityField] public string UniqueID { get; set; }
        /// <summary>
        /// Matched against {UserID} in the initial condition; this model names the column UserID
        /// rather than AffectedUserID.
        /// </summary>
        [SyncEntityField] [SyncEntityReference(typeof(UserModel))] public int UserID { get; set; }
    }
}
