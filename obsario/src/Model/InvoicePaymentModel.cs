/*
 * Describes an invoice payment with its account, optional company account number, payment number
 * and user, plus creation, request-execution, payment and deletion dates.
 */
using System;

namespace obsario.Model
{
    public class InvoicePaymentModel : obsarioModel
    {
        public int AccountID { get; set; }
        public int? CompanyAccountNumberID { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? Deleted { get; set; }
        public int ID { get; set; }
        public DateTime? PaymentDate { get; set; }
        public int PaymentNumber { get; set; }
        public DateTime? RequestExecutionDate { get; set; }
        public int UserID { get; set; }
    }
}
