/*
 * Declares the operations on axes and their values, including clients, payment methods and
 * internal guests, most of them keyed by axe ID or company ID. The generic members require T to be
 * an AxeValeurModel, so one contract can read and save each value subtype. The interface extends
 * In2fManager, so an implementer must also meet that contract.
 */
using obsario.Exceptions;
using System.Collections.Generic;
using System.IO;
using obsario.Model;
using obsario.Model.Models;

namespace obsario.Manager
{
    public interface IAxeManager : In2fManager
    {
        List<AxeModel> GetAxes(int companyID);

        bool IsPaymentMethodPro(int paymentMethodID);

        /// <summary>
        /// The result maps each expense ID to a nullable axe value ID, so an expense can have no
        /// value for this axe.
        /// </summary>
        Dictionary<long, int?> GetAxeValeursIDs(int axeID, List<long> expenseIDs);

        T GetAxeValeur<T>(int axeValeurID) where T : AxeValeurModel;

        List<T> GetAxeValeurs<T>(int axeID, AxeValeurQueryOptions option = null) where T : AxeValeurModel;

        void SaveAxeValeur(AxeValeurModel value, bool isBatch);

        void SaveClient(ClientModel value, bool isBatch);

        /// <summary>
        /// Unlike SaveAxeValeur, this member requires T to have a public parameterless constructor,
        /// and it takes a saveChanges flag instead of isBatch.
        /// </summary>
        void Save<T>(T value, bool saveChanges) where T : AxeValeurModel, new();

        void SavePaymentMethod(PaymentMethodModel value, bool isBatch);

        void Delete(AxeValeurIDModel value);

        void Undelete(int axeID, int id);

        void DeleteAllValues(int axeID);

        /// <summary>
        /// The possible obsarioException is returned as a value, so the caller decides whether to
        /// throw it.
        /// </summary>
        obsarioException ValidateDeleteValeur(AxeValeurIDModel value);

        /// <summary>
        /// Both the axe value ID and the code are passed, so the uniqueness check can name the
        /// value being edited.
        /// </summary>
        bool IsCodeUnique(int axeID, int axeValeurID, string code);

        string GetLastAxePrefillValue(int axeID, int reportID);
        
        List<InternalGuestModel> GetInternalGuests(int companyID, InternalGuestQueryOptions options = null);
        
        InternalGuestModel GetInternalGuest(int ID);
        
        void DeleteInternalGuest(InternalGuestIDModel value);
        
        void SaveInternalGuest(InternalGuestModel value);

        Stream ExportInternalGuests(List<InternalGuestModel> result);
        
        PaymentMethodModel GetPaymentMethodWithCardNumber(int axeID, int axeValeurId, string cardNumber, string additionalMatchingInfo);

        string GetAxeCompany(int axeID);

        int CountChildValues(int parentAxeValeurID, int axeID);

        bool IsInternalGuestMailUnique(int accountID, int companyID, int id, string mail);

        DateTimeRange GetMissionOrderPeriod(ExpenseModel detailExpense, IEnumerable<AxeModel> companyAxes);
    }
}
