using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Mobile.Core.ValidationRules;
using obsario.Model;
using telveTor.MvvmCross.Validator;

namespace obsario.Mobile.Core
{
    /// <summary>
    /// Small helpers the screens call on models and lists.
    /// </summary>
    public static class MobileCoreExtensions
    {
        /// <summary>
        /// "First Last", or the mail when the user has no name.
        /// </summary>
        public static string DisplayName(this UserModel user)
        {
            if (user == null)
                return string.Empty;

            string name = string.Join(" ", new[] { user.FirstName, user.LastName }.Where(s => !string.IsNullOrWhiteSpace(s)));
            return string.IsNullOrEmpty(name) ? user.Mail : name;
        }

        /// <summary>
        /// "Make Model (plate)", leaving out the parts that are empty.
        /// </summary>
        public static string DisplayName(this VehiculeModel vehicle)
        {
            if (vehicle == null)
                return string.Empty;

            string name = string.Join(" ", new[] { vehicle.Marque, vehicle.Modele }.Where(s => !string.IsNullOrWhiteSpace(s)));
            if (!string.IsNullOrWhiteSpace(vehicle.Immatriculation))
                name = string.IsNullOrEmpty(name) ? vehicle.Immatriculation : $"{name} ({vehicle.Immatriculation})";
            return name;
        }

        public static System.IO.MemoryStream ToMemoryStream(this byte[] bytes) => new System.IO.MemoryStream(bytes);

        /// <summary>
        /// Index of the item in the list, -1 when absent.
        /// </summary>
        public static int GetPosition<T>(this IList<T> list, T item) => list.IndexOf(item);

        /// <summary>
        /// A copy of the per diem screen's parameter, so each option can carry its own keys.
        /// </summary>
        public static ViewModels.Expense.DailyAllowanceExpenseEditViewModel.NavigationParameter MapToNavigationParameter(this ViewModels.Expense.DailyAllowanceExpenseEditViewModel.NavigationParameter p)
            => new ViewModels.Expense.DailyAllowanceExpenseEditViewModel.NavigationParameter
            {
                messageId = p.messageId,
                CategoryID = p.CategoryID,
                ReportID = p.ReportID,
                ReportUniqueID = p.ReportUniqueID,
                ExpensePerDiemIDs = p.ExpensePerDiemIDs,
                ExpensePerDiemsCacheKey = p.ExpensePerDiemsCacheKey,
                PerDiemTypeCacheKey = p.PerDiemTypeCacheKey
            };

        /// <summary>
        /// The account parameter "PythonLayerActivated" set to "1" or "true".
        /// </summary>
        public static bool IsPythonLayerActivated(this List<AccountParamModel> accountParams)
            => accountParams.Any(p => p.Key == "PythonLayerActivated" && (p.Value == "1" || string.Equals(p.Value, "true", StringComparison.OrdinalIgnoreCase)));

        public static void AddRange<T>(this MvvmCross.ViewModels.MvxObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }

        /// <summary>
        /// A rule given as a check on the value and the message shown when it fails.
        /// </summary>
        public static IValidationEntry CustomValidation(this IValidationEntry entry, Func<object, bool> validation, string message)
        {
            entry.AddRule(new CustomValidationRule(validation, message));
            return entry;
        }
    }
}
