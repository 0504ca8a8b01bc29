/*
 * Serves expense categories, mostly by passing calls on to ICategoryProvider. GetCategoryInfo
 * collects what limit and max-occurrence checks need for one expense: spent amounts for each
 * period that has a limit, the count for the single max-occurrence period, and the provider's last
 * payment method for the category and affected user. NewCategory builds a category, not saved
 * here, with default values, fresh translation codes and an Optional status for the general axes
 * of each company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Model;
using DC=ZendaNoFramework.DC;
using obsario.Provider;
using obsario.Enum;
using ZendaNoFramework;
using ZendaNoFramework.Extensions;
using obsario.Framework;
using System.Diagnostics;
namespace obsario.Manager
{
	public class CategoryManager : BaseManager, ICategoryManager, In2fManager
	{
		/// <summary>
		/// No field is assigned in this class, so each must be set from outside before use.
		/// </summary>
		[InjectField]
		private IExpenseProvider expenseProvider;

		

		[InjectField]
		private ICategoryProvider categoryProvider;

		[InjectField]
		private ConnectedUser connectedUser;

		[InjectField]
		private ITranslationProvider tradProvider;

		[InjectField]
		private IAxeProvider axeProvider;

        //Method used to get some informations to check a category limit and/or max occurence
        public CategoryInfoModel GetCategoryInfo(ExpenseModel expense)
		{   
            var watch = Stopwatch.StartNew();
            // expense.ExpenseCategoryID must have a value, since reading .Value on an empty
            // nullable throws InvalidOperationException; the loaded category's Limits must also be
            // non-null for the Any calls below.
            ExpenseCategoryModel expenseCategory = categoryProvider.GetCategory(expense.ExpenseCategoryID.Value, new ExpenseCategoryLoadOptions() { LoadLimit = true, DoNotLoadFlatRate = true });
			var info = new CategoryInfoModel();
            watch.Stop();

            // Without an expense date, no sums or counts are fetched and DateInfo stays unset, but
            // the last payment method is still looked up.
            if (expense.ExpenseDate.HasValue )
			{
				// Period names are compared exactly and case-sensitively, so a limit with any
				// other Period string triggers no query.
				var hasLimitYear = expenseCategory.Limits.Any(l => l.Period == "Yearly");
				var hasLimitMonth = expenseCategory.Limits.Any(l => l.Period == "Monthly");
				var hasLimitWeek = expenseCategory.Limits.Any(l => l.Period == "Weekly");
				var hasLimitDay = expenseCategory.Limits.Any(l => l.Period == "Daily");

				// Boundaries are dates at midnight from the DateTime constructor; for an expense
				// in a leap-year February, DaysInMonth returns 29, so the month range runs from
				// the 1st to the 29th.
				var fromYear = new DateTime(expense.ExpenseDate.Value.Year, 1, 1);
				var toYear = new DateTime(expense.ExpenseDate.Value.Year, 12, 31);

				var fromMonth = new DateTime(expense.ExpenseDate.Value.Year, expense.ExpenseDate.Value.Month, 1);
				var toMonth = new DateTime(expense.ExpenseDate.Value.Year, expense.ExpenseDate.Value.Month, DateTime.DaysInMonth(expense.ExpenseDate.Value.Year, expense.ExpenseDate.Value.Month));

				// The week spans seven days: whatever StartOfWeek returns with Monday as first
				// day, through six days later.
				var fromWeek = expense.ExpenseDate.Value.StartOfWeek(DayOfWeek.Monday);
				var toWeek = fromWeek.AddDays(6);

				info.DateInfo = expense.ExpenseDate.Value;

				// Each amount query runs only if a limit for that period exists, so the other
				// amount fields keep CategoryInfoModel's defaults.
				if (hasLimitYear)
				{
					info.YearAmount = expenseProvider.GetExpensesAmount(expense.ExpenseCategoryID.Value, fromYear, toYear, expense.AffectedUserID, expense, expenseCategory);
				}

				if (hasLimitMonth)
				{
					info.MonthAmount = expenseProvider.GetExpensesAmount(expense.ExpenseCategoryID.Value, fromMonth, toMonth, expense.AffectedUserID, expense, expenseCategory);
				}

				if (hasLimitWeek)
				{
					info.WeekAmount = expenseProvider.GetExpensesAmount(expense.ExpenseCategoryID.Value, fromWeek, toWeek, expense.AffectedUserID, expense, expenseCategory);
				}

				if(hasLimitDay)
				{ 
					info.DayAmount = expenseProvider.GetExpensesAmount(expense.ExpenseCategoryID.Value, expense.ExpenseDate.GetValueOrDefault(), expense.ExpenseDate.GetValueOrDefault(), expense.AffectedUserID, expense, expenseCategory);
				}
                // Max occurrence uses other period words (Year, Month, Week, Day) than Limits and
                // reuses the hasLimit flags; as MaxOccurencePeriod is a single string, at most one
                // flag is true and at most one count query runs.
                if (expenseCategory.MaxOccurenceActivated)
				{
					hasLimitYear = expenseCategory.MaxOccurencePeriod == "Year";
					hasLimitMonth = expenseCategory.MaxOccurencePeriod == "Month";
					hasLimitWeek = expenseCategory.MaxOccurencePeriod == "Week";
					hasLimitDay = expenseCategory.MaxOccurencePeriod == "Day";

					if (hasLimitYear)
					{
						info.YearCount = expenseProvider.GetExpensesCount(expense.ExpenseCategoryID.Value, fromYear, toYear, expense.AffectedUserID, expense);
					}

					if (hasLimitMonth)
					{
						info.MonthCount = expenseProvider.GetExpensesCount(expense.ExpenseCategoryID.Value, fromMonth, toMonth, expense.AffectedUserID, expense);
					}

					if (hasLimitWeek)
					{
						info.WeekCount = expenseProvider.GetExpensesCount(expense.ExpenseCategoryID.Value, fromWeek, toWeek, expense.AffectedUserID, expense);
					}

					if (hasLimitDay)
					{
						info.DayCount = expenseProvider.GetExpensesCount(expense.ExpenseCategoryID.Value, expense.ExpenseDate.Value, expense.ExpenseDate.Value, expense.AffectedUserID, expense);
					}
				}
            }
            watch.Restart();
            // Looked up by category and affected user whether or not the expense has a date.
            info.LastPaymentMethodUsed = expenseProvider.GetLastPaymentMethodUsed(expenseCategory.ID, expense.AffectedUserID);
            watch.Stop();

            return info;
        }

		//Method used to get an expense category
		public ExpenseCategoryModel GetCategory(int id)
		{
			return categoryProvider.GetCategory(id);
		}

		//Method used to get a list of expense categories
		public List<ExpenseCategoryModel> GetCategories(IEnumerable<int?> ids = null)
		{
			return categoryProvider.GetCategories(ids, false);
		}

		//Method called by Config to get the list of the categories by company
		public List<ExpenseCategoryModel> GetCategories(int expenseReportTypeID, int companyID = 0)
		{
			return categoryProvider.GetCategories(expenseReportTypeID, companyID);
		}

		//Method called to save a category
		public void Save(ExpenseCategoryModel categ)
		{
			categoryProvider.Save(categ);
		}

		//Method called to delete a category
		public void Delete(int id)
		{
			categoryProvider.Delete(id);
		}

		public ExpenseCategoryModel CloneCategory(int expenseCategoryID)
		{
			return categoryProvider.CloneCategory(expenseCategoryID);
		}

		public ExpenseCategoryModel NewCategory()
		{
			var newCategory = new ExpenseCategoryModel();
			newCategory.ID = 0;
            // One GUID is shared by all six translation codes, tying them to this category while
            // the prefixes keep them apart; each call makes fresh codes.
            string guid = Guid.NewGuid().ToString();
			newCategory.Activated = true;
			newCategory.LimitOrForfeitOrNone = "None";
            newCategory.TradCode = "ExpCateg_Long_" + guid;
            newCategory.TradCodeHint = "ExpCateg_Hint_" + guid;
            newCategory.LimitAlertText = "ExpCateg_LimitAlertText_" + guid;
            newCategory.LimitBlocText = "ExpCateg_LimitBlocText_" + guid;
            newCategory.MaxOccurenceAlertText = "ExpCateg_MaxOccAlertText_" + guid;
            newCategory.MaxOccurenceBlocText = "ExpCateg_MaxOccBlocText_" + guid;       
            // Default alert and block texts are translated into the connected user's culture.
            newCategory.LimitAlertTextValue = tradProvider.GetAppTranslation("EXPENSE_CATEGORY_DEFAULT_LIMIT_ALERT_TEXT", connectedUser.Culture);
            newCategory.LimitBlocTextValue = tradProvider.GetAppTranslation("EXPENSE_CATEGORY_DEFAULT_LIMIT_BLOC_TEXT", connectedUser.Culture);
            newCategory.AlertText = tradProvider.GetAppTranslation("EXPENSE_CATEGORY_DEFAULT_MAX_OCC_ALERT_TEXT", connectedUser.Culture);
            newCategory.BlocText = tradProvider.GetAppTranslation("EXPENSE_CATEGORY_DEFAULT_MAX_OCC_BLOC_TEXT", connectedUser.Culture);
			// The creation stamp uses local time, not UTC, and the connected user's ID.
			newCategory.CreationDate = DateTime.Now;
			newCategory.CreationUserID = connectedUser.ID;
			newCategory.LastModificationDate = null;
			newCategory.Type = "Misc";
			newCategory.CreatedByUser = true;
			newCategory.IconBgColor = "#b22222";
			newCategory.IconTextColor = "#ffffff";
			newCategory.IconGlyph = "fa-question";

			newCategory.AxeStatus = new List<AxeStatusInCategModel>();

			// Companies come through base.DC at call time rather than from an injected field.
			var companies = base.DC.Resolve<ICompanyProvider>().GetList(false, false);


			foreach(var company in companies)
			{
				var axes = axeProvider.GetAxes(company.ID);

				foreach(var axe in axes)
				{
					// Axes with a CategTypeSpecific value are skipped; every other axe of each
					// company gets an Optional entry carrying that company's DeviseID.
					if(string.IsNullOrEmpty(axe.CategTypeSpecific))
					{
						newCategory.AxeStatus.Add(new AxeStatusInCategModel() { Status = "Optional", Axe = axe, AxeID = axe.ID, DeviseID = company.DeviseID });
					}
				}
			}

			// Empty lists rather than null, so code reading Limits or TaxTypes, such as the
			// Limits.Any checks in GetCategoryInfo, works on a new category.
			newCategory.Limits = new List<ExpenseCategoryLimitModel>();
			newCategory.TaxTypes = new List<TaxTypeModel>();

			return newCategory;
		}
	}
}
