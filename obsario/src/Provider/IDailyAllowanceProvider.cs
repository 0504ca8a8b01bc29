/*
 * Manages per diem definitions, their templates, and the per diem expenses made from them. It
 * covers cloning by apply date and update code, per-company activation, expense generation, moves
 * between reports, deletion, and per-place variables with translated names.
 */
using obsario.Model;
using System;
using System.Collections.Generic;

namespace obsario.Provider
{
    public interface IDailyAllowanceProvider
    {
        PerDiemModel Get(int id, bool mapData = true);
        void Save(PerDiemModel perDiem);
        /// <summary>
        /// Takes a long ID, while Get and Clone take int.
        /// </summary>
        void Delete(long id);
        List<PerDiemModel> GetList();
        PerDiemModel Clone(int id, DateTime appliesDate, string updateCode, int accountID, int? companyID = null);
        List<PerDiemModel> GetTemplateList();
        void AddCompany(int perDiemID, int companyID);

        bool HasPerDiemActive(int accountID, int companyID);

        List<PerDiemModel> GetActiveUserPerDiems(int userId, bool mapData = true, string type = null);

        List<ExpenseIDModel> DeleteExpensePerDiem(int expensePerDiemID, bool removeExpensePerDiem);

        List<ExpenseModel> GenerateExpensePerDiemExpenses(ExpensePerDiemModel  expensePerDiem);

        /// <summary>
        /// This method and the lookups after it take expensePerDiemExpenseID. ChangeExpenseReport
        /// and GetExpensePerDiem take expensePerDiemID instead.
        /// </summary>
        bool AllExpensesAreInTheSameReport(int expensePerDiemExpenseID);
        ExpensePerDiemModel GetExpensePerDiemByExpenseID(int expensePerDiemExpenseID, bool onlyExpensePerDiem=false);

        int CountExpenses(int expensePerDiemExpenseID);
        List<long> ChangeExpenseReport(int expensePerDiemID, int reportID);

        ExpensePerDiemModel GetExpensePerDiem(int expensePerDiemID);

        ExpensePerDiemStepModel GetExpensePerDiemStepByExpenseID(int expensePerDiemExpenseID);

        CloneTemplateResultModel CloneFromTemplate(int perDiemID, int perDiemTemplateID, DateTime appliesDate, int accountID);
        PerDiemModel GetTemplateByUpdateCode(string updateCode);

        List<PerDiemVariableModel> GetVariables(int perdiemId, int placeId, string type);

        List<PerDiemPlaceModel> GetPlacesForEpxenseStep(int expenseStepId);
        int? GetHostPlaceID(int? perDiemID);

        /// <summary>
        /// Returns void; expensePerDiem may be omitted and defaults to null.
        /// </summary>
        void LoadExpensePerDiemVariables(ExpensePerDiemExpenseModel ex, string perDiemType, bool loadPerDiemVariables, ExpensePerDiemModel expensePerDiem = null);
        void UnlockVariable(int perDiemVariabelID);

        bool SaveVariableName(int perdiemVariableID, List<TraductionModel> translations);
        List<ExpenseModel> GetAllPerdiemExpenses(ExpenseModel expense);
    }
}
