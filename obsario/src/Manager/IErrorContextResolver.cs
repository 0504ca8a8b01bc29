/*
 * Declares one method for each manager operation whose errors get a context. Each method is named
 * after the manager and its operation and takes that operation's key inputs. Each returns the
 * context as a string.
 */
using obsario.Model;

namespace obsario.Manager
{
    // Resolves a context for some specific errors thrown by the Manager's methods.
    // This context is resolved only for resource not found errors because the other errors are not user's focused.
    public interface IErrorContextResolver
    {
        /// <summary>
        /// List types are written fully qualified because the file imports only obsario.Model.
        /// </summary>
        string AdvancePaymentManager_LinkReportWithAdvanceManuals(ReportIDModel report,
            System.Collections.Generic.List<AdvancePaymentManualAffectationModel> advancePaymentManualAffectations);
        string AdvancePaymentManager_RequestAdvancePayment(AdvancePaymentRequestModel request, StatusCode reportStatus);
        string AppManager_EnableDevise(DeviseModel devise);
        string AxeManager_SaveAxeValeur(AxeValeurModel value);
        string AxeManager_SaveClient(ClientModel value);
        string AxeManager_SavePaymentMethod(PaymentMethodModel value);
        string AxeManager_Delete(AxeValeurIDModel value);
        string AxeManager_DeleteInternalGuest(InternalGuestIDModel value);
        string AxeManager_SaveInternalGuest(InternalGuestModel value);
        string DailyAllowanceManager_GenerateExpenses(System.Collections.Generic.List<ExpensePerDiemModel> expensePerDiems);
        string DailyAllowanceManager_DeleteExpenses(ExpensePerDiemExpenseIDModel expenseIDModel);
        string DailyAllowanceManager_ChangeExpenseReport(ExpensePerDiemExpenseIDModel expenseIDModel, ReportIDModel reportIDModel);
        string DocumentManager_Add(DocumentModel doc);
        string DocumentManager_Update(string documentID, System.DateTime date, string filename);
        string ExpenseManager_Save(ExpenseModel expense);
        string ExpenseManager_Delete(ExpenseIDModel expense);
        string ExpensePendingManager_Delete(ExpensePendingIDModel expensePending);
        string ReportManager_Save(ExpenseReportModel report);
        string ReportManager_Delete(ReportIDModel report);
        string ReportManager_Submit(ReportIDModel report, System.Collections.Generic.List<ExpenseReportValidationStepModel> steps);
        /// <summary>
        /// Submit is overloaded, and only one form also receives the validation steps.
        /// </summary>
        string ReportManager_Submit(ReportIDModel report);
        /// <summary>
        /// The status and recall entries take the extra inputs of those operations: a status code,
        /// a comment, a date or a new unique ID.
        /// </summary>
        string ReportManager_SetNewStatus(ReportIDModel report, StatusCode statusCode, string newUniqueID);
        string ReportManager_RecallValidation(ReportIDModel report);
        string ReportManager_Recall(ReportIDModel report, string comment, System.DateTime date, string newStepUniqueID);
        string UserManager_SaveTrip(FavTripModel value);
        string UserManager_DeleteFavTrip(FavTripIDModel id);
        string UserManager_Save(UserModel user);
        string VehicleManager_Save(VehiculeModel vehicle);
        string VehicleManager_Delete(VehicleIDModel vehicleIDModel);
        /// <summary>
        /// The Global entries take whole lists but return one string, so one context covers the
        /// whole batch.
        /// </summary>
        string VehicleManager_SaveGlobal(System.Collections.Generic.List<VehiculeModel> vehicles);
        string VehicleManager_SaveVehicleStatusGlobal(System.Collections.Generic.List<VehiculeStatusModel> vehiculeStatus);
    }
}
