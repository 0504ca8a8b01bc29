/*
 * Declares data access for axes and their values, and for internal guests, payment methods,
 * clients and suppliers. Many of these are looked up through an axe ID or an axe value ID. Value
 * reads and writes are generic over AxeValeurModel, so the caller chooses the subtype as T.
 * GetPaymentMethodAsync is the only awaitable member.
 */
using obsario.Model;
using System.Collections.Generic;

namespace obsario.Provider
{
    public interface IAxeProvider
    {
        /// <summary>
        /// Retrieves all axes for a company.
        /// DOESN'T handle anything regarding pro entities. 
        /// </summary>
        /// <returns>The axes for a company. </returns>
        /// <param name="companyID">Company ID.</param>
        List<AxeModel> GetAxes(int companyID, bool includeDeleted = false);
        List<AxeModel> GetAxes(List<int> axeIds, bool includeDeleted = false);
        bool IsPaymentMethodPro(int paymentMethodID);

        /// <summary>
        /// Batch lookup for one axe across many expenses. The keys are long, like the expense IDs
        /// passed in, and the nullable int values let an expense map to no value.
        /// </summary>
        Dictionary<long, int?> GetAxeValeursIDs(int axeID, List<long> expenseIDs);
        /// <summary>
        /// T must derive from AxeValeurModel. This overload looks a value up by its ID. The next
        /// one looks it up by axe and code, and its allowDeleted defaults to true, unlike the
        /// includeDeleted flags on the axe lookups.
        /// </summary>
        T GetAxeValeur<T>(int axeValeurID) where T : AxeValeurModel;
        T GetAxeValeur<T>(int axeID, string code, bool allowDeleted = true) where T : AxeValeurModel;
        bool IsInternalGuestUnique(InternalGuestModel value);
        List<T> GetAxeValeurs<T>(int axeID, AxeValeurQueryOptions options = null) where T : AxeValeurModel;
        List<T> GetAxesValues<T>(List<int> axeValeurIDs) where T : AxeValeurModel;
        List<AxeValeurAxeModel> GetAxeValeurs(List<int> axeValeurIDs);
        /// <summary>
        /// The new() constraint lets an implementation create a T itself. When only value is
        /// passed, commitChanges and skipGrantingsOnWebservicePlaform both take true.
        /// </summary>
        void Save<T>(T value, bool commitChanges = true, bool skipGrantingsOnWebservicePlaform = true) where T : AxeValeurModel, new();
        void DeleteValeur(AxeValeurIDModel value);
        void Undelete(int axeID, int id);
        bool IsCodeUnique(int axeID, int id, string code);
        int Count(int axeID, string code);
        string GetLastAxePrefillValue(int axeID, int reportID);
        int? GetAxeValeurID(string uniqueID);
        List<InternalGuestModel> GetInternalGuests(int companyID, InternalGuestQueryOptions options = null);

        UserModel GetUserFromInternalGuest(string guest, int accountID);
        InternalGuestExportModel GetUserFromInternalGuestForExport(string guest, int accountID);
        InternalGuestModel GetInternalGuest(int ID);
        void SaveInternalGuest(InternalGuestModel value);
        void DeleteInternalGuest(int ID);
        /// <summary>
        /// Matches the card number plus additionalMatchingInfo within one axe value.
        /// PaymentMethodWithCardNumberCount counts by axe and card number only.
        /// </summary>
        PaymentMethodModel GetPaymentMethodWithCardNumber(int axeID, int axeValeurId, string cardNumber, string additionalMatchingInfo);

        string GetAxeCompany(int axeID);
        void UpdateClientsRebillablePrice(int companyId, decimal oldValue, decimal newValue);

        ClientModel GetClientByExpense(long expenseID);
        AxeModel GetAxe(int axeID);
        AxeModel GetWithStatus(int axeID);
        int CountChildValues(int parentAxeValeurID, int axeID);

        bool IsInternalGuestMailUnique(int accountID, int companyID, int id, string mail);

        List<AxeModel> GetAxesAccount(int accountId, bool onlyCustom);

        List<WorkflowStepModel> GetWorkflowStepsInfoAffectedToAxeValue(int id);

        List<AxeValeurAxeModel> GetChildren(int parentAxeValeurID);

        void DeleteAllValues(int axeID, List<AxeValeurModel> axeValeurs);

        AxeModel GetAxeBySpecificCode(string specificCode, int companyId);

        SupplierModel GetSupplierByVatNumber(int axeID, string vatNumber);
        SupplierModel GetSupplierBySiren(int axeID, string siren, bool allowDeleted = true);

        bool ChangeSuppliersApprover(int axeID, int ID, int previousApproverID, WorkflowStepModel newStep);
        /// <summary>
        /// Task is written in full because this file imports System.Collections.Generic and
        /// obsario.Model but not System.Threading.Tasks.
        /// </summary>
        System.Threading.Tasks.Task<PaymentMethodModel> GetPaymentMethodAsync(int paymentMethodId);

        List<AxeStatusInCategModel> GetAxesStatus(List<int> axeIds, int reportTypeId, int companyId);

        /// <summary>
        /// Retrieves all axes for a company, including axes with preprocessing rules linked to this company, 
        /// or a preprocessing rule not linked to any company (but linked to company-agnostic axes).
        /// The result includes axe inactive and deleted, you need to filter yourself.
        /// </summary>
        /// <returns>The company axes. </returns>
        /// <param name="companyId">Company identifier.</param>
        List<AxeModel> GetCompanyAxes(int companyId);
        int PaymentMethodWithCardNumberCount(int axeID, string cardNumber);
    }
}
