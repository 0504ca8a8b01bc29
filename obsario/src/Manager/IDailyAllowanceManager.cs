/*
 * Declares daily allowance (per diem) management: reading, saving, cloning and deleting per-diem
 * definitions and templates, computing and generating the expenses they produce for a report, and
 * editing variables and their translated names. Per-diem expenses are tied to steps and places,
 * and several members reach them through an expense per-diem expense ID.
 */
using System;
using System.Collections.Generic;
using obsario.Model;

namespace obsario.Manager
{
    public interface IDailyAllowanceManager : In2fManager
    {
        PerDiemModel Get(int id);
        void Save(PerDiemModel perDiem);
        /// <summary>
        /// Delete takes a long while Get and Clone take an int. An int ID converts implicitly, but
        /// a long ID must be cast before it is passed to Get.
        /// </summary>
        void Delete(long id);
        List<PerDiemModel> GetList();
        /// <summary>
        /// Clone needs the date the copy applies from, an update code and the target account ID.
        /// CloneFromTemplate returns a result model instead of a PerDiemModel.
        /// </summary>
        PerDiemModel Clone(int id, DateTime appliesDate, string updateCode, int accountID);
        List<PerDiemModel> GetTemplateList();
        bool HasPerDiemActive(int connectedUserAccountID, int connectedUserCompanyID);
        /// <summary>
        /// CalculateExpenses returns computed per-diem expense models for a user, report and
        /// category. GenerateExpenses and DeleteExpenses return display models instead.
        /// </summary>
        List<ExpensePerDiemExpenseModel> CalculateExpenses(DailyAllowanceTypeSelected perDiemType, int affectedUserId, int reportId, int categoryId, List<ExpensePerDiemModel> expensePerDiems);
        List<PerDiemModel> GetActiveUserPerDiems(int userId);
        /// <summary>
        /// The amount for a variable comes from one of two overloads: one takes a step model
        /// directly, the other takes an expense per-diem expense ID.
        /// </summary>
        PerDiemAmountModel GetAmount(PerDiemVariableModel variable, ExpensePerDiemStepModel step);
        PerDiemAmountModel GetAmount(PerDiemVariableModel perDiemVariable, int expensePerDiemExpenseID);
        List<ExpenseDisplayModel> GenerateExpenses(List<ExpensePerDiemModel> expensePerDiems);
        List<ExpenseDisplayModel> DeleteExpenses(ExpensePerDiemExpenseIDModel expenseIDModel);
        void DeleteExpensePerDiemExpensesFromReport(ReportIDModel reportIDModel);
        int CountExpenses(int expensePerDiemExpenseID);
        List<ExpenseDisplayModel> ChangeExpenseReport(ExpensePerDiemExpenseIDModel expenseIDModel, ReportIDModel reportIDModel);
        ExpensePerDiemModel GetExpensePerDiem(int paramExpensePerDiemID);
        List<ExpensePerDiemModel> GetExpensePerDiems(List<int> paramExpensePerDiemIDs);
        ExpensePerDiemModel GetExpensePerDiemByExpenseID(int expensePerDiemExpenseID);
        ExpensePerDiemStepModel GetExpensePerDiemStepByExpenseID(int expensePerDiemExpenseID);
        CloneTemplateResultModel CloneFromTemplate(int perDiemID, int perDiemTemplateID, DateTime appliesDate, int accountID);
        PerDiemModel GetTemplateByUpdateCode(string updateCode);
        List<PerDiemVariableModel> GetVariables(int perdiemId, int placeId, string type);
        List<PerDiemPlaceModel> GetPlacesForEpxenseStep(int expenseStepId);
        void UnlockVariable(int perdiemVariableID);
        bool SaveVariableName(int perdiemVariableID, List<TraductionModel> translations);
    }
}
