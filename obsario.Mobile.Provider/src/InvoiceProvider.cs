using obsario.Model;
using obsario.Model.Models.Invoices;
using obsario.Model.Provider;
using obsario.Model.QueryOptions;

namespace obsario.Mobile.Provider
{
    public partial class InvoiceProvider : IInvoiceProvider
    {
    }
}
