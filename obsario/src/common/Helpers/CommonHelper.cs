using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Model;

namespace obsario.common.Helpers
{
    /// <summary>
    /// Helpers shared by the managers, the provider and the screens.
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>
        /// Partner and account lists of the customers with a rule of their own. None of them uses
        /// this installation, so the lists are empty and the partner id matches no partner.
        /// </summary>
        public const int BredPartnerId = -1;
        public static readonly IReadOnlyList<int> FenrarenAccountId = Array.Empty<int>();
        public static readonly IReadOnlyList<int> FenrarenAccountTestId = Array.Empty<int>();
        public static readonly IReadOnlyList<int> GalsabexAccountId = Array.Empty<int>();
        public const string GALSABEXExpenseModificationMailToNotify = "";

        public static string RemoveDiacritics(string value) => StringHelper.RemoveDiacritics(value);

        public static string Truncate(string value, int maxLength) => StringHelper.Truncate(value, maxLength);

        public static decimal Fix(decimal value, int decimals) => DecimalHelper.Fix(value, decimals);

        public static decimal? Fix(decimal? value, int decimals) => DecimalHelper.Fix(value, decimals);

        public static string SanitizeFilename(string filename) => FileHelper.SanitizeFilename(filename, "_");

        public static string CalculateFileHash(byte[] content) => FileHelper.CalculateFileHash(content);

        public static bool IsCombo(AxeModel axe) => axe.IsCombo();

        /// <summary>
        /// An axe value is valid on a date inside its validity range, bounds included and only
        /// the day counting; a missing bound or a missing date does not restrict.
        /// </summary>
        public static bool CheckAxeValeurValidity(DateTime? date, DateTime? validityDateFrom, DateTime? validityDateTo)
        {
            if (!date.HasValue)
            {
                return true;
            }

            return (!validityDateFrom.HasValue || date.Value.Date >= validityDateFrom.Value.Date)
                && (!validityDateTo.HasValue || date.Value.Date <= validityDateTo.Value.Date);
        }

        /// <summary>
        /// Length in days of a limit period (LimitPeriods), used to order limits from the
        /// shortest: per expense and per guest come first, an unknown period last.
        /// </summary>
        public static int GetPeriodsNumber(string period)
        {
            switch (period)
            {
                case LimitPeriods.Expense:
                case LimitPeriods.Guest:
                    return 0;
                case LimitPeriods.Daily:
                case LimitPeriods.Nightly:
                    return 1;
                case LimitPeriods.Weekly:
                    return 7;
                case LimitPeriods.Monthly:
                    return 30;
                case LimitPeriods.Yearly:
                    return 365;
                default:
                    return int.MaxValue;
            }
        }

        /// <summary>
        /// The expense category type of a card payment from its merchant category code (MCC).
        /// </summary>
        public static string GetTransactionCategory(int mcc)
        {
            if ((mcc >= 3000 && mcc <= 3299) || mcc == 4511 || mcc == 4582) return "Plane";
            if ((mcc >= 3351 && mcc <= 3441) || mcc == 7512 || mcc == 7513 || mcc == 7519) return "CarRent";
            if ((mcc >= 3501 && mcc <= 3999) || mcc == 7011 || mcc == 7012) return "Hotel";
            if (mcc == 4011 || mcc == 4111 || mcc == 4112) return "Train";
            if (mcc == 4121 || mcc == 4131) return "Taxi";
            if (mcc == 4784) return "Toll";
            if (mcc == 7523) return "Parking";
            if (mcc == 5541 || mcc == 5542 || mcc == 5552 || mcc == 5983) return "Fuel";
            if (mcc == 5811 || mcc == 5812 || mcc == 5813 || mcc == 5814) return "Resto";
            if (mcc == 5532 || mcc == 5533 || mcc == 7531 || mcc == 7534 || mcc == 7535 || mcc == 7538 || mcc == 7542 || mcc == 7549) return "CarMaintenance";
            if (mcc == 4812 || mcc == 4814) return "Phone";
            if (mcc == 4816) return "Internet";
            return "Misc";
        }

        public static string GetMealTypeTradCode(MealType mealType) => "MEAL_TYPE_" + mealType.ToString().ToUpperInvariant();

        /// <summary>
        /// The currency sign when the PDF fonts can draw it (Latin-1 and the euro sign), else the
        /// currency code.
        /// </summary>
        public static string IsSpecificCurrencySigleNotInFont(DeviseModel devise)
        {
            if (string.IsNullOrEmpty(devise.Sigle))
            {
                return devise.Code;
            }

            return devise.Sigle.All(c => c <= '\u00FF' || c == '€') ? devise.Sigle : devise.Code;
        }

        /// <summary>
        /// A report type without a master type is a report type of expense reports.
        /// </summary>
        public static void SetReportTypeMasterTypeName(ExpenseReportTypeModel reportType, obsario.Provider.ConnectedUser connectedUser)
        {
            if (reportType != null && string.IsNullOrEmpty(reportType.MasterType))
            {
                reportType.MasterType = obsario.Model.Enum.Constants.MasterTypes.Reports;
            }
        }

        /// <summary>
        /// Outside production the file name starts with the environment: "Staging_report.pdf".
        /// </summary>
        public static string FormatWithEnvironmentPrefix(string filename, string environment)
        {
            if (string.IsNullOrEmpty(environment) || string.Equals(environment, "Production", StringComparison.OrdinalIgnoreCase))
            {
                return filename;
            }

            return environment + "_" + filename;
        }
    }
}
