/*
 * Gathers the string keys and enums the mobile screens share: translation codes, typeahead field
 * keys, account kinds, themes, document and report master types and an MFA feature name. It also
 * holds a container lookup and a keyboard hook. The value of each nameof constant is its own
 * identifier, so renaming one changes the key it sends or looks up.
 */
using ZendaNoFramework;

namespace obsario.Mobile.Core
{
    /// <summary>
    /// Translation codes the screens ask for by name (the code is its own key).
    /// </summary>
    public static class NameTradCode
    {
        /// <summary>
        /// nameof(CANCEL) is the text "CANCEL", and each code below is matched by that exact text,
        /// so a new code must be named exactly as the key it stands for.
        /// </summary>
        public const string CANCEL = nameof(CANCEL);
        public const string DELETE = nameof(DELETE);
        public const string OK = nameof(OK);
        public const string YES = nameof(YES);
        public const string NO = nameof(NO);
        public const string EXPENSE_CATEGORY_MORE_CARMAINTENANCE = nameof(EXPENSE_CATEGORY_MORE_CARMAINTENANCE);
        public const string EXPENSE_CATEGORY_MORE_FUEL = nameof(EXPENSE_CATEGORY_MORE_FUEL);
        public const string EXPENSE_CATEGORY_MORE_HOTEL = nameof(EXPENSE_CATEGORY_MORE_HOTEL);
        public const string EXPENSE_CATEGORY_MORE_MEAL = nameof(EXPENSE_CATEGORY_MORE_MEAL);
        public const string EXPENSE_CATEGORY_MORE_PARKING = nameof(EXPENSE_CATEGORY_MORE_PARKING);
        public const string EXPENSE_CATEGORY_MORE_PLANE = nameof(EXPENSE_CATEGORY_MORE_PLANE);
        public const string EXPENSE_CATEGORY_MORE_RENTAL = nameof(EXPENSE_CATEGORY_MORE_RENTAL);
        public const string EXPENSE_CATEGORY_MORE_TOLL = nameof(EXPENSE_CATEGORY_MORE_TOLL);
        public const string EXPENSE_CATEGORY_MORE_TRAIN = nameof(EXPENSE_CATEGORY_MORE_TRAIN);
        public const string EXPENSE_CATEGORY_TYPE_PERDIEM = nameof(EXPENSE_CATEGORY_TYPE_PERDIEM);
        public const string EXPENSE_CLONE = nameof(EXPENSE_CLONE);
        public const string EXPENSE_LINK_TO_TRANSACTION = nameof(EXPENSE_LINK_TO_TRANSACTION);
        public const string EXPENSE_PERDIEM_EDIT = nameof(EXPENSE_PERDIEM_EDIT);
        public const string EXPENSE_SWITCH_CATEGORY = nameof(EXPENSE_SWITCH_CATEGORY);
        public const string MIN_LENGTH_REQUIRED = nameof(MIN_LENGTH_REQUIRED);
        public const string NOT_EQUALS = nameof(NOT_EQUALS);
        public const string NUMBER_OVERFLOW = nameof(NUMBER_OVERFLOW);
        public const string POSTIVE_NUMBER_REQUIRED = nameof(POSTIVE_NUMBER_REQUIRED);
        public const string REQUIRED_FIELD = nameof(REQUIRED_FIELD);
    }

    /// <summary>
    /// Translation codes kept apart from NameTradCode but built the same way: each value is its own
    /// name.
    /// </summary>
    public static class obsarioNameTradCode
    {
        /// <summary>
        /// AxeGen2Task is the only mixed-case code in this class; nameof keeps that casing in its
        /// value.
        /// </summary>
        public const string AxeGen2Task = nameof(AxeGen2Task);
        public const string CORRECT_EXCHANGE_RATE = nameof(CORRECT_EXCHANGE_RATE);
        public const string MY_MENU = nameof(MY_MENU);
    }

    /// <summary>
    /// Internal mail translation codes, taken by nameof.
    /// </summary>
    public static class Dico
    {
        public const string INTERNAL_MAIL = nameof(INTERNAL_MAIL);
        public const string INTERNAL_MAIL_NEW_MESSAGE_PLACEHOLDER = nameof(INTERNAL_MAIL_NEW_MESSAGE_PLACEHOLDER);
        public const string VIA_ACCESS_SHARING = nameof(VIA_ACCESS_SHARING);
    }

    /// <summary>
    /// Expense fields whose earlier values feed the typeahead of a category field (the key is
    /// the expense property's name).
    /// </summary>
    public static class ExpenseAutocomplete
    {
        /// <summary>
        /// Renaming one of these constants changes its text, which then no longer matches the
        /// expense property it names.
        /// </summary>
        public const string AxeVehiculeMileage = nameof(AxeVehiculeMileage);
        public const string PlaneArrival = nameof(PlaneArrival);
        public const string PlaneArrivalTime = nameof(PlaneArrivalTime);
        public const string PlaneCompany = nameof(PlaneCompany);
        public const string PlaneDeparture = nameof(PlaneDeparture);
        public const string PlaneDepartureTime = nameof(PlaneDepartureTime);
        public const string PlaneFlightNumber = nameof(PlaneFlightNumber);
        public const string RentalCarArrival = nameof(RentalCarArrival);
        public const string RentalCarArrivalTime = nameof(RentalCarArrivalTime);
        public const string RentalCarBrand = nameof(RentalCarBrand);
        public const string RentalCarCompany = nameof(RentalCarCompany);
        public const string RentalCarDeparture = nameof(RentalCarDeparture);
        public const string RentalCarDepartureTime = nameof(RentalCarDepartureTime);
        public const string RentalCarModel = nameof(RentalCarModel);
        public const string TrainArrival = nameof(TrainArrival);
        public const string TrainArrivalTime = nameof(TrainArrivalTime);
        public const string TrainDeparture = nameof(TrainDeparture);
        public const string TrainDepartureTime = nameof(TrainDepartureTime);
        public const string TrainNumber = nameof(TrainNumber);
    }

    /// <summary>
    /// Account kinds as MeModel.AccountType holds them.
    /// </summary>
    public static class MeAccount
    {
        /// <summary>
        /// Nested so that callers write MeAccount.AccountType.Pro. The values are literal strings
        /// rather than nameof, though each one equals its constant's name.
        /// </summary>
        public static class AccountType
        {
            public const string Free = "Free";
            public const string Pro = "Pro";
            public const string Corporate = "Corporate";
            public const string AdvancedCorporate = "AdvancedCorporate";
        }
    }

    /// <summary>
    /// Theme names as plain strings. ThemeType below has members with the same names, so the
    /// ToString of a ThemeType gives the matching AppTheme text.
    /// </summary>
    public static class AppTheme
    {
        public const string Orange = "Orange";
        public const string Dark = "Dark";
    }

    /// <summary>
    /// Orange is the first member, so it is the default value 0 of a ThemeType field that is never
    /// set.
    /// </summary>
    public enum ThemeType
    {
        Orange,
        Dark
    }

    /// <summary>
    /// Document kinds as DocumentModel.Type holds them.
    /// </summary>
    public static class DocumentTypes
    {
        /// <summary>
        /// "Pdf" must stay this exact, case-sensitive text: DrawableInfoService.ExtractDimensions
        /// reads a file as a PDF only for "Pdf" and treats any other type as an image.
        /// </summary>
        public const string Image = "Image";
        public const string Pdf = "Pdf";
    }

    /// <summary>
    /// Report master types as ExpenseReportTypeModel.MasterType holds them.
    /// </summary>
    public static class ExpenseReportType
    {
        public static class MasterType
        {
            public const string Reports = "Reports";
            public const string MissionOrders = "MissionOrders";
        }
    }

    /// <summary>
    /// Security features named in web app requests.
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// An enum nested in a static class, reached as Security.MFA.MyIssuedCardsMobile; ToString
        /// gives its name, not its number 0.
        /// </summary>
        public enum MFA
        {
            MyIssuedCardsMobile
        }
    }

    /// <summary>
    /// Container access for code that is not injected.
    /// </summary>
    public static class ServiceResolver
    {
        /// <summary>
        /// Each call asks ZendaNo.DefaultContainer at that moment, so the result depends on what
        /// was registered before the call. T must be a reference type.
        /// </summary>
        public static T Resolve<T>() where T : class => ZendaNo.DefaultContainer.Resolve<T>();
    }

    /// <summary>
    /// Hooks the platform sets for the view models.
    /// </summary>
    public static class ViewModelHelper
    {
        /// <summary>
        /// Hides the keyboard; set by the platform views.
        /// </summary>
        public static System.Action OnRequestHideKeyboards { get; set; }
    }
}
