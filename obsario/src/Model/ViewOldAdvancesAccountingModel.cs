/*
 * Holds one summary row of advance accounting: account, payment-file document, counts of processed
 * advances and affected users, an amount with its currency, and creation details. Unlike the view
 * models around it, this class carries no attribute.
 */
using obsario.Model;
using System;

namespace obsario.Model
{
    public class ViewOldAdvancesAccountingModel : obsarioModel
    {
        public int AccountID { get; set; }
        public int AdvancePaymentFileDocumentID { get; set; }
        public int AdvancesProcessed { get; set; }
        public int AffectedUsers { get; set; }
        /// <summary>
        /// AmountByDevise is a non-nullable decimal, paired with the DeviseCode and DeviseSigle
        /// strings.
        /// </summary>
        public decimal AmountByDevise { get; set; }
        public string CompanyNames { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationUserName { get; set; }
        /// <summary>
        /// Deleted is a nullable DateTime, so it reads null when no deletion date is set.
        /// </summary>
        public DateTime? Deleted { get; set; }
        public string DeviseCode { get; set; }
        public string DeviseSigle { get; set; }
        public string Type { get; set; }
    }
}
