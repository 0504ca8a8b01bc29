// Types the provider (010) uses that the model lacked; written from their callers in 010.
using obsario.Manager;

namespace obsario.Provider
{
    /// <summary>
    /// Base of the sync transactions (010 SyncLogTransaction): the call being logged (class, method,
    /// JSON of its arguments) and the database transaction it runs in. Commit commits that
    /// transaction; Dispose without Commit ends it uncommitted.
    /// </summary>
    public abstract class SyncTransaction : ISyncTransaction
    {
        public string ClassName { get; set; }
        public string MethodName { get; set; }
        public string Json { get; set; }
        public IDbTransaction Transaction { get; set; }

        public virtual void Commit()
        {
            Transaction?.Commit();
        }

        public virtual void Dispose()
        {
            Transaction?.Dispose();
        }
    }
}

namespace obsario.Model
{
    /// <summary>
    /// A favourite trip as the server's trip list carries it (SourceMapper.MapToFavTripItem).
    /// </summary>
    public class FavTripItem
    {
        public string Arrival { get; set; }
        public System.DateTime CreationDate { get; set; }
        public System.DateTime? Deleted { get; set; }
        public string Departure { get; set; }
        public decimal Distance { get; set; }
        public string DocumentID { get; set; }
        public int ID { get; set; }
        public System.DateTime? LastModificationDate { get; set; }
        public string Name { get; set; }
        public byte? Source { get; set; }
        public string UniqueID { get; set; }
        public int UserID { get; set; }
    }

    /// <summary>
    /// The JSON value of the account parameter "SepaNoBicAllowed_{companyID}": whether a company or
    /// an employee may go without a BIC in SEPA transfers.
    /// </summary>
    public class AccountParamSepaNoBicAllowed
    {
        public bool CompanyWithoutBIC { get; set; }
        public bool EmployeeWithoutBIC { get; set; }
    }
}
