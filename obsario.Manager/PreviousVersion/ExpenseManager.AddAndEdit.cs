/*
 * Saves new and edited expenses through the expense provider, refreshes the report amount, then
 * wakes a queued call to queueManager.EditExpenseAsync carrying a reduced copy of the expense. For
 * road categories both Add and Edit build a distance request from the last ExpensePeople
 * sub-category and the model's sub-category, using the user's country or a default. Only Add
 * passes that request to the provider, and it then stores the returned distance and amount as axis
 * values. The remaining methods are read queries, most of which call AddFilterExpenseReportStatus
 * before the provider.
 */
using System.Collections.Generic;
using obsario.Model.Provider;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Helper;
using obsario.Model.Models;
using System;
using ZendaNoFramework;
using obsario.Manager.OServ;
using obsario.Model.Utils;
using obsario.Tools;
using obsario.Extensions;
using obsario.Attributes;
using System.Data.SQLite;
using obsario.Master.Cloud;
using System.Linq;
using obsario.log.Sqlite;
using obsario.Tools.Service;

namespace obsario.Manager
{
    public partial class ExpenseManager : BaseManager, IExpenseManager
    {
        /// <summary>
        /// Order matters here: AddExpense must return first, because the report amount refresh, the
        /// road axis values and the copy sent to the queue all use its ExpenseId. Returns an empty
        /// string on every path that completes.
        /// </summary>
        public string Add(ExpenseModel model, bool isFileToAdd, ExpensesReportModel expenseReport)
        {
            // The User entry is read with as, so a missing or differently typed entry yields null,
            // and the CountryID access below would then throw for road categories.
            var user = ContextData.Get("User") as UserModel;

            var categ = expenseProvider.GetCategory(model.CategoryID);

            EstimatedDistancerRequest r = null;
            ExpensePeopleModel ep = new ExpensePeopleModel();
            // As in Edit, with ExpensePeople null or empty the sub-category keeps the new model's
            // default value.
            if (model.ExpensePeople != null && model.ExpensePeople.Any()) ep = model.ExpensePeople.LastOrDefault();

            if (categ.Type == (int)ExpenseCategoryTypeEnum.Road)
            {
                
                // CurrentLocation is looked up by the category Code and the last ExpensePeople
                // sub-category, and NewLocation by the same Code and the model's SubCategoryID.
                // The country is the user's CountryID, or CommonTool.GetDefaultCountryID() when
                // that is null, parsed with int.Parse, which throws on a non-numeric string. Means
                // and vehicle type come from preferences with a default of -1, which becomes the
                // string "-1".
                r = new EstimatedDistancerRequest()
                {
                    CurrentLocation = expenseProvider.GetLocation(this.expenseProvider.GetCategory(model.CategoryID).Code, 
                        ep.SubCategorieID, int.Parse(((user.CountryID == null) ? CommonTool.GetDefaultCountryID() : user.CountryID.Value.ToString()))),
                    NewLocation = expenseProvider.GetLocation(expenseProvider.GetCategory(model.CategoryID).Code,
                        model.SubCategoryID, int.Parse(((user.CountryID == null) ? CommonTool.GetDefaultCountryID() : user.CountryID.Value.ToString()))),
                    Mean = this.preferenceProvider.GetInt("identification", "transport", "means", -1).ToString(),
                    VehicleType = this.preferenceProvider.GetInt("identification", "transport", "vehicleType", -1).ToString()
                };
            } 

            var expenseResult = this.expenseProvider.AddExpense(model, isFileToAdd, r);

            // The copy keeps the identity, report, tag, axis values, people and the files returned
            // by AddExpense. HomeAmount and TotalAmount are set to 0 rather than copied from the
            // model.
            ExpenseModel cmodel = new ExpenseModel();
            cmodel.ID = expenseResult.ExpenseId;
            cmodel.ExpenseReportID = model.ExpenseReportID;
            cmodel.LocalTag = model.LocalTag;
            cmodel.HomeAmount = 0;
            cmodel.TotalAmount = 0;
            cmodel.ExpensesAxesValeurs = model.ExpensesAxesValeurs;
            cmodel.ExpensePeople = model.ExpensePeople;
            cmodel.Files = expenseResult.Files;

            this.expenseProvider.UpdateExpenseReportAmount(expenseResult.ExpenseId);

            if (categ.Type == (int)ExpenseCategoryTypeEnum.Road)
            {
                this.roadManager.DisplayRoadScreent = false;
                // The distance and amount computed by the provider are stored as axis values under
                // IDs 1 and 83 for the ExpenseId that was just returned.
                this.expenseProvider.InsertExpensesAxesValeurs(cmodel.ID.Value, 1, expenseResult.Data.ResultDistance, null);
                this.expenseProvider.InsertExpensesAxesValeurs(cmodel.ID.Value, 83, null, expenseResult.Data.ResultAmount);

            }

            // Validate runs after the expense is saved, so an exception here leaves the saved row
            // in place and no queued call.
            Validate(cmodel, categ);
            EditExpenseParamater edit = new EditExpenseParamater()
            {
                isApproveNewEditExpense = isFileToAdd,
                localExpenseID = expenseResult.ExpenseId,
                expenseModel = cmodel,
                expenseReport = expenseReport,
                isAddMode = true
            };

            // The LateTaskCall pairs EditExpenseAsync with these parameters, and Wake is called on
            // it at once. isAddMode set to true marks the call as coming from Add.
            LateTaskCall<EditExpenseParamater> late = new LateTaskCall<EditExpenseParamater>(this.queueManager.EditExpenseAsync, edit);
            late.Wake();

            // Expense2 gets the same copy and parameter object that were handed to the queued
            // call.
            Expense2(cmodel, edit);
            return "";
        }

        public string Edit(ExpenseModel model, bool isFileToAdd, ExpensesReportModel expenseReport)
        {
            ModelHelper.TrimModel(model);

            ExpenseModel oldModel = this.expenseProvider.GetExpense((long)model.ID);

            List<ExpenseModel> expenseResults = expenseProvider.GetExpeseListForExpenseReport(model.ExpenseReportID);
            // The expense being edited is excluded by ID. Example: another expense in the same
            // report with the same date, VendorID 5 and TotalAmount 12.50 makes the edit fail
            // before anything is saved.
            if (expenseResults.Any(it => it.ID != model.ID && it.Date == model.Date && it.VendorID == model.VendorID && it.TotalAmount == model.TotalAmount))
            {
                throw new ManagerException(ContextData.GetBaseString("validate_expense_duplicate_error"));
            }

            var user = ContextData.Get("User") as UserModel;

            ExpenseCategoryModel categ = expenseProvider.GetCategory(model.CategoryID);

            EstimatedDistancerRequest r = null;
            // Unlike Add, ep is never null. With ExpensePeople null or empty its sub-category keeps the new
            // model's default value.
            ExpensePeopleModel ep = new ExpensePeopleModel();
            if (model.ExpensePeople != null && model.ExpensePeople.Any())
                ep.SubCategorieID = ((List<ExpensePeopleModel>)model.ExpensePeople).LastOrDefault().SubCategorieID;
            if (categ.Type == (int)ExpenseCategoryTypeEnum.Road)
            {
                r = new EstimatedDistancerRequest()
                {
                    CurrentLocation = expenseProvider.GetLocation(this.expenseProvider.GetCategory(model.CategoryID).Code, 
                        ep.SubCategorieID, int.Parse(((user.CountryID == null) ? CommonTool.GetDefaultCountryID() : user.CountryID.Value.ToString()))),
                    NewLocation = expenseProvider.GetLocation(expenseProvider.GetCategory(model.CategoryID).Code, 
                        model.SubCategoryID, int.Parse(((user.CountryID == null) ? CommonTool.GetDefaultCountryID() : user.CountryID.Value.ToString()))),
                    Mean = this.preferenceProvider.GetInt("identification", "transport", "means", -1).ToString(),
                    VehicleType = this.preferenceProvider.GetInt("identification", "transport", "vehicleType", -1).ToString()
                };
            } 

            // UpdateExpense receives the trimmed model, and the report amount is refreshed only
            // after it returns.
            expenseProvider.UpdateExpense((long)model.ID, model, isFileToAdd);

            this.expenseProvider.UpdateExpenseReportAmount((long)model.ID);
            // Unlike Add, the copy takes the caller's ID and carries no Files.
            ExpenseModel cmodel = new ExpenseModel();
            cmodel.ID = model.ID;
            cmodel.ExpenseReportID = model.ExpenseReportID;
            cmodel.LocalTag = model.LocalTag;
            cmodel.HomeAmount = 0;
            cmodel.TotalAmount = 0;
            cmodel.ExpensesAxesValeurs = model.ExpensesAxesValeurs;
            cmodel.ExpensePeople = model.ExpensePeople;
            if (categ.Type == (int)ExpenseCategoryTypeEnum.Road)
            {
                // Where Add writes axis values for road expenses, Edit clears the road screen flag
                // and calls DelLocaleRoad.
                this.roadManager.DisplayRoadScreent = false;
                this.roadManager.DelLocaleRoad();
            }

            Validate(cmodel, categ);
            // isAddMode stays at its default of false, and Expense2 is not called afterwards.
            // These two points separate an edit from an addition.
            EditExpenseParamater edit = new EditExpenseParamater()
            {
                isApproveNewEditExpense = isFileToAdd,
                localExpenseID = cmodel.ID.Value,
                expenseModel = cmodel,
                expenseReport = expenseReport
            };

            LateTaskCall<EditExpenseParamater> late = new LateTaskCall<EditExpenseParamater>(this.queueManager.EditExpenseAsync, edit);
            late.Wake();


            return "";
        }

        /**
	     * Return a list of expense that match given conditions
	     * @return List of Expense
	     */
        public List<ExpenseModel> GetExpenses()
        {
            // Each list query here calls AddFilterExpenseReportStatus first, so the provider query
            // always runs after that step.
            AddFilterExpenseReportStatus();
            return expenseProvider.GetExpenses();
        }

        public List<ExpenseModel> GetExpenses(int start, int count)
        {
            AddFilterExpenseReportStatus();
            // start and count go to the provider unchanged.
            return expenseProvider.GetExpenses(start, count);
        }

        public List<CategModel> GetCategory()
        {
            AddFilterExpenseReportStatus();
            return expenseProvider.GetCategory();
        }

        /**
         * Get a list of rebillable expense where expense have rebillable status 0 or null
         * @return Expense[]
         */
        public List<ExpenseModel> GetNonRebilled()
        {
            AddFilterExpenseReportStatus();
            return expenseProvider.GetNonRebilled();
        }

        public List<ExpensesAxesValeuresModel> GetCategoryAxesValues(int categoryId)
        {
            // CheckCategoryAxesValues runs before the read, and no report-status filter step is
            // applied in this method.
            CheckCategoryAxesValues(categoryId);

            List<ExpensesAxesValeuresModel> list = expenseProvider.GetExpensesAxesValeurs(categoryId);

            // Dates are converted in place on the returned items by CastStringDateToLocal. A null
            // StartDate or EndDate stays null, and non-null values must be strings for the casts
            // to succeed.
            foreach (ExpensesAxesValeuresModel em in list)
            {
                if (em.EndDate != null)
                {
                    em.EndDate = CastStringDateToLocal((string)em.EndDate);
                }
                if (em.StartDate != null)
                {
                    em.StartDate = CastStringDateToLocal((string)em.StartDate);
                }
            }

            return list;
        }

        public List<ExpenseKind> GetExpensesKind()
        {
            // Calls the provider directly without the report-status filter step.
            return expenseProvider.GetExpensesKind();
        }
    }
}
