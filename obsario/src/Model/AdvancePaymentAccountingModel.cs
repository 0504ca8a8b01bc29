/*
 * Links one advance payment to one accounting detail through their integer IDs, keyed by its own
 * Id.
 */
namespace obsario.Model
{
    [obsario.Attributes.SkipTypeScriptGeneration]
    public class AdvancePaymentAccountingModel : obsarioModel
    {
        public int AdvancePaymentAccountingDetailId { get; set; }

        public int AdvancePaymentID { get; set; }

        public int Id { get; set; }
    }
}
