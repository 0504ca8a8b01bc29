/*
 * Links one advance payment to one file document by their IDs.
 */
namespace obsario.Model
{
    public class AdvancePaymentFileModel : obsarioModel
    {
        public int AdvancePaymentFileDocumentID { get; set; }

        public int AdvancePaymentID { get; set; }

        public int ID { get; set; }
    }
}
