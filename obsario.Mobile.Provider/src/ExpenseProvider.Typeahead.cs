/*
 * Suggests up to 15 previously entered values for an expense field, for the connected user, from
 * their expenses that are not deleted. GetTypeahead maps a field name to a column and hands it to
 * getTypeahead, which runs one SQL query with distinct, a case-insensitive substring match and a
 * newest-first order. A numeric field name is read as an axis ID instead, and the matching values
 * are collected through LINQ from the ExpensesAxesValeurs table. Both paths read the database
 * through dbProvider.Get() and filter on connectedUser.ID.
 */
using ZendaNoFramework.Core;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Mobile.Provider
{
    public partial class ExpenseProvider : SqlBaseProvider, IExpenseProvider
    {
        /// <summary>
        /// Returns an empty list when prop matches no known column and is not an integer, so
        /// callers never get null. The predicate must not be null, because both paths call ToLower
        /// on it.
        /// </summary>
        public List<string> GetTypeahead(string prop, string predicate)
        {
            // The comparisons are ordinal and case-sensitive: "description" matches no branch,
            // fails int.TryParse and falls through to the empty list.
            if (prop == "Description")
            {
                // In each branch the lambda and the string name the same column. The string goes
                // into the SQL text and the lambda reads the result back, so the two must stay in
                // step.
                return getTypeahead((DbEntities.Expense e) => e.Description, "Description", predicate);
            }
            else if (prop == "PlaneFlightNumber")
            {
                return getTypeahead((DbEntities.Expense e) => e.PlaneFlightNumber, "PlaneFlightNumber", predicate);
            }
            else if (prop == "PlaneDeparture")
            {
                return getTypeahead((DbEntities.Expense e) => e.PlaneDeparture, "PlaneDeparture", predicate);
            }
            else if (prop == "PlaneArrival")
            {
                return getTypeahead((DbEntities.Expense e) => e.PlaneArrival, "PlaneArrival", predicate);
            }
            else if (prop == "PlaneCompany")
            {
                return getTypeahead((DbEntities.Expense e) => e.PlaneCompany, "PlaneCompany", predicate);
            }
            else if (prop == "RentalCarBrand")
            {
                return getTypeahead((DbEntities.Expense e) => e.RentalCarBrand, "RentalCarBrand", predicate);
            }
            else if (prop == "RentalCarModel")
            {
                return getTypeahead((DbEntities.Expense e) => e.RentalCarModel, "RentalCarModel", predicate);
            }
            else if (prop == "RentalCarCompany")
            {
                return getTypeahead((DbEntities.Expense e) => e.RentalCarCompany, "RentalCarCompany", predicate);
            }
            else if (prop == "TrainDeparture")
            {
                return getTypeahead((DbEntities.Expense e) => e.TrainDeparture, "TrainDeparture", predicate);
            }
            else if (prop == "TrainArrival")
            {
                return getTypeahead((DbEntities.Expense e) => e.TrainArrival, "TrainArrival", predicate);
            }
            else if (prop == "TrainNumber")
            {
                return getTypeahead((DbEntities.Expense e) => e.TrainNumber, "TrainNumber", predicate);
            }
            else if (prop == "Comment")
            {
                return getTypeahead((DbEntities.Expense e) => e.Comment, "Comment", predicate);
            }
            else if (prop == "PlaneDepartureTime")
            {
                return getTypeahead((DbEntities.Expense e) => e.PlaneDepartureTime, "PlaneDepartureTime", predicate);
            }
            else if (prop == "PlaneArrivalTime")
            {
                return getTypeahead((DbEntities.Expense e) => e.PlaneArrivalTime, "PlaneArrivalTime", predicate);
            }
            else if (prop == "TrainDepartureTime")
            {
                return getTypeahead((DbEntities.Expense e) => e.TrainDepartureTime, "TrainDepartureTime", predicate);
            }
            else if (prop == "TrainArrivalTime")
            {
                return getTypeahead((DbEntities.Expense e) => e.TrainArrivalTime, "TrainArrivalTime", predicate);
            }
            else if (prop == "RentalCarDeparture")
            {
                return getTypeahead((DbEntities.Expense e) => e.RentalCarDeparture, "RentalCarDeparture", predicate);
            }
            else if (prop == "RentalCarArrival")
            {
                return getTypeahead((DbEntities.Expense e) => e.RentalCarArrival, "RentalCarArrival", predicate);
            }
            else if (prop == "RentalCarDepartureTime")
            {
                return getTypeahead((DbEntities.Expense e) => e.RentalCarDepartureTime, "RentalCarDepartureTime", predicate);
            }
            else if (prop == "RentalCarArrivalTime")
            {
                return getTypeahead((DbEntities.Expense e) => e.RentalCarArrivalTime, "RentalCarArrivalTime", predicate);
            }
            else if (int.TryParse(prop, out int axeID))
            {
                // Reached for a prop such as "42", which gives axeID 42.
                var db = dbProvider.Get();
                var requete = db.Table<DbEntities.Expense>();
                // Same owner and not-deleted filter as the SQL path, so both kinds of suggestion
                // cover the same set of expenses.
                var elt = requete.Where(e => e.AffectedUserID == connectedUser.ID && e.Deleted == null);
                // This branch filters in memory: the axe values of each expense are read from
                // ExpensesAxesValeurs. Distinct runs after the date sort and Take(15) after Distinct, so the
                // result is up to 15 different values, newest first. Only the first matching axis
                // value of each expense is kept.
                return elt
                .Select(e => new { Expense = e, ExpensesAxesValeurs = db.Table<DbEntities.ExpensesAxesValeur>().Where(eav => eav.ExpenseID == e.ID && eav.AxeID == axeID).ToList().Where(eav => eav.Value != null && eav.Value.ToLower().Contains(predicate.ToLower())).ToList() })
                .Where(e => e.ExpensesAxesValeurs != null && e.ExpensesAxesValeurs.Any())
                .OrderByDescending(e => e.Expense.ExpenseDate)
                .Select(e => e.ExpensesAxesValeurs.FirstOrDefault().Value)
                .Distinct()
                .Take(15)
                .ToList();
            }
            // Non-numeric, unknown names such as "Price" end here.
            return new List<string>();
        }

        /// <summary>
        /// fieldName is written into the SQL text as a column name, while the user ID and the
        /// pattern are passed as bound ? parameters. The query selects only that one column, so
        /// each returned Expense has just that property filled, and selector pulls it back out.
        /// </summary>
        private List<string> getTypeahead(Func<DbEntities.Expense, string> selector, string fieldName, string predicate)
        {
            var db = dbProvider.Get();
            // Example: predicate "Par" gives the pattern "%par%", and lower(PlaneArrival) like
            // '%par%' matches "Paris". Distinct runs over the single selected column, so repeated
            // values collapse into one row before limit 15 is applied.
            var res = db.Query<DbEntities.Expense>($@"select distinct {fieldName}
from Expenses
where Deleted is null and AffectedUserID = ?
and lower({fieldName}) like ?
order by ExpenseDate desc
limit 15", connectedUser.ID, "%" + predicate.ToLower() + "%");
            // Keeps the order of the query rows, which is newest expense first.
            return res.Select(selector).ToList();
        }


    }
}
