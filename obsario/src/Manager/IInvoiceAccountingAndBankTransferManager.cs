using obsario.Model;
using System;
using System.Collections.Generic;

namespace obsario.Manager
{
    public interface IInvoiceAccountingAndBankTransferManager
    {
        /// <summary>
        /// The current time is passed in as now instead of being read inside. transferDate,
        /// accountNumberID and companyID are nullable.
        /// </summary>
        InvoicePaymentDisplayModel PaymentProcess(DateTime paiementDate, DateTime? transferDate, DateTime now, List<int> invoiceIds, List<int> bankTransferInvoiceIds, int? accountNumberID, int? companyID, AccountModel account);
    }
}
