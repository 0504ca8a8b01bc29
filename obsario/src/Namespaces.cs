// Namespaces named by `using` lines of the model whose types live elsewhere or nowhere: declared so the usings resolve.
namespace obsario.Framework.Model { }
namespace obsario.Extensions { }
namespace obsario.Enumerations { }
namespace obsario.Helpers { }
namespace obsario.CommonModel { }
namespace obsario.ClearingHouse { }
namespace obsario.ClearingHouse.BalanceAccounts { }
namespace obsario.ClearingHouse.CardHolders.Shared.Requests { }
namespace obsario.ClearingHouse.Invoices.Request { }
namespace obsario.ClearingHouse.Invoices.UpdateInvoice { }
namespace obsario.Exceptions.Response { }
namespace obsario.Model.Enums { }
namespace obsario.Model.Domain { }
namespace obsario.Model.Models.Configuration { }
namespace obsario.Model.Models.Carriers { }
