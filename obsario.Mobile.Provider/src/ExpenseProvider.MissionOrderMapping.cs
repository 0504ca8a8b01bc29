/*
 * Builds a mission-order view model for one pre-approved expense from the local SQLite store, as
 * part of the expense provider class. The expense row is read first and its currency, report and
 * category fields are filled in from related tables. The category name is translated for the
 * connected user's culture, optionally through a caller-owned cache. Finally the non-deleted
 * expenses that name this expense as their pre-approval are counted and totalled.
 */
using ZendaNoFramework.Core;
using ZendaNoFramework.Core.xml;
using obsario;
using obsario.common;
using obsario.Manager;
using obsario.Message;
using obsario.Message.Enum;
using obsario.Mobile.Message;
using obsario.Mobile.Provider.DbEntities;
using obsario.Model;
using obsario.Model.Enum;
using obsario.OAuth.Provider;
using obsario.Provider;
using obsario.Resources;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;



namespace obsario.Mobile.Provider
{
    public partial class ExpenseProvider : SqlBaseProvider, IExpenseProvider
    {
        /// <summary>
        /// Passing the same tradCache dictionary to repeated calls lets each distinct category
        /// TradCode be translated once. currentExpenseID, when given, is left out of the
        /// linked-expense count and total.
        /// </summary>
        private ExpenseMissionOrderModel mapToExpenseMissionOder(
    SQLiteConnection db,
    long expensePreApprovedID,
    Dictionary<string, string> tradCache = null,
    long? currentExpenseID = null)
        {
            var dbExp = db.Table<DbEntities.Expense>()
                .Where(ep => ep.ID == expensePreApprovedID)
                .Select(ep => new ExpenseMissionOrderModel
                {
                    AmountTTC = ep.AmountTTC,
                    Description = ep.Description,
                    ExpenseDate = ep.ExpenseDate,
                    ExpenseReportID = ep.ExpenseReportID,
                    ID = ep.ID,
                    Reference = ep.Reference,
                    DeviseID = ep.DeviseID,
                    ExpenseCategoryID = ep.ExpenseCategoryID,
                    ExpenseReportTypeID = ep.ExpenseReportTypeID
                })
                .FirstOrDefault();

            // The currency comes from appManager, while report, category and linked-expense
            // currency rows are read from db.
            var dbDevise = appManager.GetDevise(dbExp.DeviseID, false);

            var dbReport = db.Table<DbEntities.ExpenseReport>()
                .Where(d => d.ID == dbExp.ExpenseReportID)
                .Select(d => new { d.Name, d.ReportNumber })
                .FirstOrDefault();

            var dbCategory = db.Table<DbEntities.ExpenseCategory>()
                .Where(d => d.ID == dbExp.ExpenseCategoryID)
                .Select(d => new { d.TradCode, d.Type, d.IconBgColor, d.IconGlyph, d.IconTextColor })
                .FirstOrDefault();

            dbExp.Currency = dbDevise?.Sigle;
            dbExp.ReportName = dbReport?.Name;
            // ReportNumber falls back to 0 when no matching report row exists, while the string
            // fields stay null.
            dbExp.ReportNumber = dbReport?.ReportNumber ?? 0;
            dbExp.CategoryType = dbCategory?.Type;
            dbExp.IconBgColor = dbCategory?.IconBgColor;
            dbExp.IconGlyph = dbCategory?.IconGlyph;
            dbExp.IconTextColor = dbCategory?.IconTextColor;

            var tradCode = dbCategory?.TradCode;
            // The cache is keyed by TradCode. On a miss, the translation is looked up with the
            // account of the expense's report type and stored, so later calls reuse it.
            if (tradCache != null)
            {
                if (!tradCache.ContainsKey(tradCode))
                {
                    var dbType = db.Table<DbEntities.ExpenseReportType>()
                        .FirstOrDefault(d => d.ID == dbExp.ExpenseReportTypeID);
                    tradCache.Add(tradCode, DC.Resolve<ITranslationProvider>().GetUserTranslation(tradCode, connectedUser.Culture, dbType.AccountID));
                }
                dbExp.CategoryName = tradCache[tradCode];
            }
            else
            {
                var dbType = db.Table<DbEntities.ExpenseReportType>()
                        .FirstOrDefault(d => d.ID == dbExp.ExpenseReportTypeID);

                dbExp.CategoryName = DC.Resolve<ITranslationProvider>().GetUserTranslation(tradCode, connectedUser.Culture, dbType.AccountID);
            }

            // A linked expense points back through ExpensePreApprovedByExpenseID, and a null
            // Deleted keeps only undeleted rows. The query is only composed here and runs at
            // Count, Sum and FirstOrDefault.
            var preapprovedExpForMis = db.Table<DbEntities.Expense>().Where(d => d.ExpensePreApprovedByExpenseID == expensePreApprovedID && d.Deleted == null);
            if (currentExpenseID is not null)
                preapprovedExpForMis = preapprovedExpForMis.Where(x => x.ID != currentExpenseID);

            dbExp.PreApprovedExpensesCount = preapprovedExpForMis.Count();
            if (dbExp.PreApprovedExpensesCount > 0)
            {
                // A null amount counts as 0 and a null rate as 1. For example, amounts 100 at rate
                // 1.1 and 50 with no rate give 110 + 50 = 160.
                dbExp.PreApprovedExpensesTotalAmount = preapprovedExpForMis.Sum(x => (x.AmountTTC ?? 0) * (x.ImputCompanyDeviseConvRate ?? 1));
                // The currency symbol is taken from the first linked expense only.
                var dbPreapprovedExpForMission = preapprovedExpForMis.FirstOrDefault();
                if (dbPreapprovedExpForMission != null)
                {
                    var dbDeviseMission = db.Table<DbEntities.Devise>().FirstOrDefault(d => d.ID == dbPreapprovedExpForMission.DeviseID);
                    dbExp.PreApprovedExpensesCurrency = dbDeviseMission?.Sigle;
                }
            }

            return dbExp;
        }
    }
}
