using obsario.Model;
using obsario.Model.Models.Invoices;
using obsario.Model.Provider;
using obsario.Model.QueryOptions;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// Declares no members of its own.
    /// </summary>
    public class InvoiceProvider : IInvoiceProvider
    {
    }
}
