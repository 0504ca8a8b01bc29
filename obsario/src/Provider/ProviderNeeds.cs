// Types the provider (obsario.Mobile.Provider) uses that the model lacked; written from their callers in obsario.Mobile.Provider.
using obsario.Manager;

namespace obsario.Provider
{
    /// <summary>
    /// Base of the sync transactions (obsario.Mobile.Provider SyncLogTransaction): the call being logged (class, method,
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
    public partial class FavTripItem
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

    /// <summary>
    /// Status codes the provider's SQL compares with (cast to int): ToDo is a report not yet submitted.
    /// </summary>
    public enum StatusCodes
    {
        ToDo = StatusCode.Draft,
    }

    /// <summary>
    /// Status groups of the submission-limit SQL: Decisional is still with its owner (a draft),
    /// AcceptedWithRemarks is the submission step.
    /// </summary>
    public enum StatusTypeEnum
    {
        Decisional = StatusCode.Draft,
        AcceptedWithRemarks = StatusCode.Submitted,
    }

    /// <summary>
    /// Per diem calculation rules, stored as their names in PerDiems.Type.
    /// </summary>
    public enum PerDiemType
    {
        ClassicRule,
        CalendarDayRule,
        TwentyFourHoursRule,
    }

    /// <summary>
    /// Account parameter reads of the axe-values import and X3 settings.
    /// </summary>
    public class AxeValuesImportAccountParamQueryOptions : AccountParamQueryOptions
    {
    }

    public class X3AccountParamQueryOptions : AccountParamQueryOptions
    {
        public int? CompanyID { get; set; }
    }

    public partial class DeviseModel
    {
        /// <summary>
        /// The currency's sign, as shown beside amounts.
        /// </summary>
        public string Sign => Sigle;
    }

    public partial class PerDiemVariableModel
    {
        /// <summary>
        /// Minimum number of days of a trip before an overnight applies; null or 0 when none.
        /// </summary>
        public int? MinDays { get; set; }
    }

    public partial class ExpensePerDiemVariableAmountModel
    {
        /// <summary>
        /// The per diem variable this amount is for.
        /// </summary>
        public int? PerDiemVariableID => PerDiemVariable?.ID ?? PerDiemAmount?.PerDiemVariableID;
    }
}

namespace obsario.Model.Db
{
    /// <summary>
    /// The stored expense's column names the provider's SQL takes by nameof.
    /// </summary>
    public class Expense
    {
        public bool? IsReimbursable { get; set; }
        public bool? IsRebillable { get; set; }
    }
}

namespace obsario.common.Helpers
{
    /// <summary>
    /// Equality on a key of the items (Distinct by key).
    /// </summary>
    public class GenericCompare<T> : System.Collections.Generic.IEqualityComparer<T>
    {
        readonly System.Func<T, object> key;

        public GenericCompare(System.Func<T, object> key)
        {
            this.key = key;
        }

        public bool Equals(T x, T y)
        {
            return object.Equals(key(x), key(y));
        }

        public int GetHashCode(T obj)
        {
            return key(obj)?.GetHashCode() ?? 0;
        }
    }
}
