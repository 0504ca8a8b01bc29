/*
 * Declares the model's fixed vocabularies. They are static classes of string constants tagged with
 * StringEnumAttribute, plain enums, and a few classes whose constants take their values from
 * StatusCode or from other constant classes. Nothing here holds state or runs code: every field is
 * a compile-time constant or an enum member, so no call order applies. Several classes repeat the
 * same strings under different names. Because const strings compare by value, a field matches the
 * constant of any of those classes alike. Assemblies that read these constants copy the values at
 * their own compile time, so they see a changed value only after they are rebuilt.
 */
namespace obsario.Model
{
    // Value sets the managers, the provider and the screens compare with the model's string and
    // enum fields; each value is its own name.

    [StringEnum]
    public static class CategTypeSpecificCode
    {
        /// <summary>
        /// This is the widest category-specific set. Beside the AxeCatSpe codes it shares with
        /// AxeCatSpecificCode, it holds general expense fields such as AmountTTC, Date, Tax and
        /// Receipt. It also holds four AxeCatSpe codes (CarRentModel, Compteur, FuelVehicule,
        /// Vehicule) that AxeCatSpecificCode lacks.
        /// </summary>
        public const string AmountTTC = "AmountTTC";
        public const string AxeCatSpeAppliedRate = "AxeCatSpeAppliedRate";
        public const string AxeCatSpeCarRentCompany = "AxeCatSpeCarRentCompany";
        public const string AxeCatSpeCarRentEnd = "AxeCatSpeCarRentEnd";
        public const string AxeCatSpeCarRentEndTime = "AxeCatSpeCarRentEndTime";
        public const string AxeCatSpeCarRentMarque = "AxeCatSpeCarRentMarque";
        public const string AxeCatSpeCarRentModel = "AxeCatSpeCarRentModel";
        public const string AxeCatSpeCarRentStart = "AxeCatSpeCarRentStart";
        public const string AxeCatSpeCarRentStartTime = "AxeCatSpeCarRentStartTime";
        public const string AxeCatSpeChosenPlace = "AxeCatSpeChosenPlace";
        public const string AxeCatSpeCompteur = "AxeCatSpeCompteur";
        public const string AxeCatSpeFlightCompany = "AxeCatSpeFlightCompany";
        public const string AxeCatSpeFlightEnd = "AxeCatSpeFlightEnd";
        public const string AxeCatSpeFlightEndTime = "AxeCatSpeFlightEndTime";
        public const string AxeCatSpeFlightNumber = "AxeCatSpeFlightNumber";
        public const string AxeCatSpeFlightStart = "AxeCatSpeFlightStart";
        public const string AxeCatSpeFlightStartTime = "AxeCatSpeFlightStartTime";
        public const string AxeCatSpeFuelCompteur = "AxeCatSpeFuelCompteur";
        public const string AxeCatSpeFuelVehicule = "AxeCatSpeFuelVehicule";
        public const string AxeCatSpeFuelVolume = "AxeCatSpeFuelVolume";
        public const string AxeCatSpeHotelCheckInDate = "AxeCatSpeHotelCheckInDate";
        public const string AxeCatSpeHotelNbNights = "AxeCatSpeHotelNbNights";
        public const string AxeCatSpeHotelTaxAmount = "AxeCatSpeHotelTaxAmount";
        public const string AxeCatSpeRestoExternalGuests = "AxeCatSpeRestoExternalGuests";
        public const string AxeCatSpeRestoInternalGuests = "AxeCatSpeRestoInternalGuests";
        public const string AxeCatSpeRestoMealType = "AxeCatSpeRestoMealType";
        public const string AxeCatSpeRoadVehicule = "AxeCatSpeRoadVehicule";
        public const string AxeCatSpeTipAmount = "AxeCatSpeTipAmount";
        public const string AxeCatSpeTrainEnd = "AxeCatSpeTrainEnd";
        public const string AxeCatSpeTrainEndTime = "AxeCatSpeTrainEndTime";
        public const string AxeCatSpeTrainNumTrain = "AxeCatSpeTrainNumTrain";
        public const string AxeCatSpeTrainStart = "AxeCatSpeTrainStart";
        public const string AxeCatSpeTrainStartTime = "AxeCatSpeTrainStartTime";
        public const string AxeCatSpeVehicule = "AxeCatSpeVehicule";
        public const string AxeCatSpeVisitedPlace = "AxeCatSpeVisitedPlace";
        /// <summary>
        /// From here on the codes name general expense fields rather than AxeCatSpe fields.
        /// AmountTTC, Date and PaymentMethod appear in AxeApplicationSpecific with the same
        /// strings, so either class's constant matches the same stored value.
        /// </summary>
        public const string Client = "Client";
        public const string Comment = "Comment";
        public const string Date = "Date";
        public const string PaymentMethod = "PaymentMethod";
        public const string Project = "Project";
        public const string Receipt = "Receipt";
        public const string Tax = "Tax";
        public const string VehicleProofFenraren = "VehicleProofFenraren";
    }

    /// <summary>
    /// A subset of CategTypeSpecificCode's AxeCatSpe codes, with identical strings. CarRentModel,
    /// Compteur, FuelVehicule and Vehicule are absent, so a test against this class alone never
    /// matches those four.
    /// </summary>
    [StringEnum]
    public static class AxeCatSpecificCode
    {
        public const string AxeCatSpeAppliedRate = "AxeCatSpeAppliedRate";
        public const string AxeCatSpeCarRentCompany = "AxeCatSpeCarRentCompany";
        public const string AxeCatSpeCarRentEnd = "AxeCatSpeCarRentEnd";
        public const string AxeCatSpeCarRentEndTime = "AxeCatSpeCarRentEndTime";
        public const string AxeCatSpeCarRentMarque = "AxeCatSpeCarRentMarque";
        public const string AxeCatSpeCarRentStart = "AxeCatSpeCarRentStart";
        public const string AxeCatSpeCarRentStartTime = "AxeCatSpeCarRentStartTime";
        public const string AxeCatSpeChosenPlace = "AxeCatSpeChosenPlace";
        public const string AxeCatSpeFlightCompany = "AxeCatSpeFlightCompany";
        public const string AxeCatSpeFlightEnd = "AxeCatSpeFlightEnd";
        public const string AxeCatSpeFlightEndTime = "AxeCatSpeFlightEndTime";
        public const string AxeCatSpeFlightNumber = "AxeCatSpeFlightNumber";
        public const string AxeCatSpeFlightStart = "AxeCatSpeFlightStart";
        public const string AxeCatSpeFlightStartTime = "AxeCatSpeFlightStartTime";
        public const string AxeCatSpeFuelCompteur = "AxeCatSpeFuelCompteur";
        public const string AxeCatSpeFuelVolume = "AxeCatSpeFuelVolume";
        public const string AxeCatSpeHotelCheckInDate = "AxeCatSpeHotelCheckInDate";
        public const string AxeCatSpeHotelNbNights = "AxeCatSpeHotelNbNights";
        public const string AxeCatSpeHotelTaxAmount = "AxeCatSpeHotelTaxAmount";
        public const string AxeCatSpeRestoExternalGuests = "AxeCatSpeRestoExternalGuests";
        public const string AxeCatSpeRestoInternalGuests = "AxeCatSpeRestoInternalGuests";
        public const string AxeCatSpeRestoMealType = "AxeCatSpeRestoMealType";
        public const string AxeCatSpeRoadVehicule = "AxeCatSpeRoadVehicule";
        public const string AxeCatSpeTipAmount = "AxeCatSpeTipAmount";
        public const string AxeCatSpeTrainEnd = "AxeCatSpeTrainEnd";
        public const string AxeCatSpeTrainEndTime = "AxeCatSpeTrainEndTime";
        public const string AxeCatSpeTrainNumTrain = "AxeCatSpeTrainNumTrain";
        public const string AxeCatSpeTrainStart = "AxeCatSpeTrainStart";
        public const string AxeCatSpeTrainStartTime = "AxeCatSpeTrainStartTime";
        public const string AxeCatSpeVisitedPlace = "AxeCatSpeVisitedPlace";
    }

    /// <summary>
    /// This class has three values. ReportMasterTypes below and the ExpenseReportReportMasterType
    /// enum have only MissionOrders and Reports, so SupplierInvoices can be named only through this
    /// class.
    /// </summary>
    [StringEnum]
    public static class ReportMasterType
    {
        public const string MissionOrders = "MissionOrders";
        public const string Reports = "Reports";
        public const string SupplierInvoices = "SupplierInvoices";
    }

    [StringEnum]
    public static class ReportMasterTypes
    {
        public const string MissionOrders = "MissionOrders";
        public const string Reports = "Reports";
    }

    /// <summary>
    /// ParamStatus.Hidden, CategAxesStatus.Hidden and ExpenseCategoryReceiptSize.Hidden are the
    /// same string, so any of them matches a field holding "Hidden".
    /// </summary>
    [StringEnum]
    public static class ParamStatus
    {
        public const string Hidden = "Hidden";
    }

    /// <summary>
    /// The string form of the prefill choice. PrefillTypes further down has the same three names as
    /// an enum, and enum ToString yields the member name, so PrefillTypes.Specific prints
    /// "Specific", equal to PrefillType.Specific.
    /// </summary>
    [StringEnum]
    public static class PrefillType
    {
        public const string LastUsed = "LastUsed";
        public const string Nothing = "Nothing";
        public const string Specific = "Specific";
    }

    /// <summary>
    /// The three UnderAudit values are separate strings. A test for Blocking does not also catch
    /// UnderAuditBlocking; code must check both to cover both.
    /// </summary>
    [StringEnum]
    public static class MessageStatusEnum
    {
        public const string Alert = "Alert";
        public const string Blocking = "Blocking";
        public const string BlockingWarning = "BlockingWarning";
        public const string Limit = "Limit";
        public const string UnderAuditAlert = "UnderAuditAlert";
        public const string UnderAuditBlocking = "UnderAuditBlocking";
        public const string UnderAuditLimit = "UnderAuditLimit";
    }

    /// <summary>
    /// The AppSpecificCodes enum overlaps with these codes but differs: it has Tax and no
    /// CostCenter or Date. Converting between the two by name therefore fails for those members.
    /// </summary>
    [StringEnum]
    public static class AxeApplicationSpecific
    {
        public const string AmountTTC = "AmountTTC";
        public const string CostCenter = "CostCenter";
        public const string Date = "Date";
        public const string PaymentMethod = "PaymentMethod";
        public const string Rebillable = "Rebillable";
        public const string Reimbursable = "Reimbursable";
    }

    [StringEnum]
    public static class CategoryValue
    {
        /// <summary>
        /// The same string as the name of EExpenseLink.Mandatory and of AxeStatusType.Mandatory,
        /// though those are enum members and this is a string.
        /// </summary>
        public const string Mandatory = "Mandatory";
    }

    [StringEnum]
    public static class AxeType
    {
        public const string Checkbox = "Checkbox";
    }

    [StringEnum]
    public static class AccountTypeEnum
    {
        public const string AdvancedCorporate = "AdvancedCorporate";
        public const string Corporate = "Corporate";
    }

    [StringEnum]
    public static class EvaluationModificationRights
    {
        public const string YesBoth = "YesBoth";
    }

    [StringEnum]
    public static class CopyMissionOrderAnalyticsConfigurationEnum
    {
        public const string YesAll = "YesAll";
    }

    /// <summary>
    /// "PerDiem" appears here, in ExpenseCategoryType and in CoreConstants.ExpenseCategoryTypes
    /// with identical text, so all three constants compare equal.
    /// </summary>
    [StringEnum]
    public static class ExpenseTypeValue
    {
        public const string Expense = "Expense";
        public const string PerDiem = "PerDiem";
    }

    [StringEnum]
    public static class MetadataParameter
    {
        public const string DeleteComment = "DeleteComment";
        public const string DeleteUserId = "DeleteUserId";
    }

    /// <summary>
    /// ImpactRebillableValues carries the same two names as an enum, where NotRebillable is 0 and
    /// Rebillable is 1. The string "Rebillable" also appears in AxeApplicationSpecific.
    /// </summary>
    [StringEnum]
    public static class AxeRebillable
    {
        public const string NotRebillable = "NotRebillable";
        public const string Rebillable = "Rebillable";
    }

    [StringEnum]
    public static class PerDiemRateType
    {
        public const string OnAllPlaces = "OnAllPlaces";
        public const string OnAllPlacesExceptHostPlace = "OnAllPlacesExceptHostPlace";
        public const string OnlyOnHostPlace = "OnlyOnHostPlace";
    }

    /// <summary>
    /// Km and Inter also occur in CategoryTypeEnum. The strings are equal, so a field holding "Km"
    /// matches the constant of either class.
    /// </summary>
    [StringEnum]
    public static class ExpenseCategoryType
    {
        public const string Avance = "Avance";
        public const string Detail = "Detail";
        public const string Expense = "Expense";
        public const string Inter = "Inter";
        public const string Km = "Km";
        public const string PerDiem = "PerDiem";
    }

    /// <summary>
    /// AccountPerDiemTypes below repeats two of these three values and has no ClassicRule.
    /// CommonCoreConstants.PerDiemTypes.TwentyFourHoursRule is a third copy of the same string.
    /// </summary>
    [StringEnum]
    public static class DailyAllowanceTypeValue
    {
        public const string CalendarDayRule = "CalendarDayRule";
        public const string ClassicRule = "ClassicRule";
        public const string TwentyFourHoursRule = "TwentyFourHoursRule";
    }

    [StringEnum]
    public static class AccountPerDiemTypes
    {
        public const string CalendarDayRule = "CalendarDayRule";
        public const string TwentyFourHoursRule = "TwentyFourHoursRule";
    }

    [StringEnum]
    public static class CategoryTypeEnum
    {
        public const string CarMaintenance = "CarMaintenance";
        public const string CarRent = "CarRent";
        public const string Fuel = "Fuel";
        public const string Hotel = "Hotel";
        public const string Inter = "Inter";
        public const string Km = "Km";
        public const string Plane = "Plane";
        public const string Resto = "Resto";
        public const string Taxi = "Taxi";
        public const string Train = "Train";
    }

    [StringEnum]
    public static class MultipleRegionSameDayPriority
    {
        public const string FirstVisited = "FirstVisited";
        public const string LastVisited = "LastVisited";
        public const string LonguestStay = "LonguestStay";
    }

    [StringEnum]
    public static class LastDayRatePriority
    {
        public const string LatestPlaceOfLastDay = "LatestPlaceOfLastDay";
        public const string LatestPlaceOfTheDayBefore = "LatestPlaceOfTheDayBefore";
        public const string LonguestStayOfLastDay = "LonguestStayOfLastDay";
        public const string LonguestStayOfTheDayBefore = "LonguestStayOfTheDayBefore";
    }

    /// <summary>
    /// Four string sizes. The ReceiptSizes enum has only Full (0) and Hidden (1), so Half and
    /// Quarter exist only as strings here.
    /// </summary>
    [StringEnum]
    public static class ExpenseCategoryReceiptSize
    {
        public const string Full = "Full";
        public const string Half = "Half";
        public const string Hidden = "Hidden";
        public const string Quarter = "Quarter";
    }

    [StringEnum]
    public static class CategAxesStatus
    {
        public const string Hidden = "Hidden";
    }

    [StringEnum]
    public static class Privilege
    {
        public const string CanAccessIssuedCards = "CanAccessIssuedCards";
        public const string CanManageIssuedCards = "CanManageIssuedCards";
    }

    /// <summary>
    /// Mixes AxeCatSpe field codes with input kinds in one set. Unlike CategTypeSpecificCode, it
    /// has no AxeCatSpeHotelCheckInDate.
    /// </summary>
    [StringEnum]
    public static class CategTypeSpecific
    {
        public const string AxeCatSpeAppliedRate = "AxeCatSpeAppliedRate";
        public const string AxeCatSpeCarRentCompany = "AxeCatSpeCarRentCompany";
        public const string AxeCatSpeCarRentEnd = "AxeCatSpeCarRentEnd";
        public const string AxeCatSpeCarRentEndTime = "AxeCatSpeCarRentEndTime";
        public const string AxeCatSpeCarRentMarque = "AxeCatSpeCarRentMarque";
        public const string AxeCatSpeCarRentModel = "AxeCatSpeCarRentModel";
        public const string AxeCatSpeCarRentStart = "AxeCatSpeCarRentStart";
        public const string AxeCatSpeCarRentStartTime = "AxeCatSpeCarRentStartTime";
        public const string AxeCatSpeChosenPlace = "AxeCatSpeChosenPlace";
        public const string AxeCatSpeCompteur = "AxeCatSpeCompteur";
        public const string AxeCatSpeFlightCompany = "AxeCatSpeFlightCompany";
        public const string AxeCatSpeFlightEnd = "AxeCatSpeFlightEnd";
        public const string AxeCatSpeFlightEndTime = "AxeCatSpeFlightEndTime";
        public const string AxeCatSpeFlightNumber = "AxeCatSpeFlightNumber";
        public const string AxeCatSpeFlightStart = "AxeCatSpeFlightStart";
        public const string AxeCatSpeFlightStartTime = "AxeCatSpeFlightStartTime";
        public const string AxeCatSpeFuelCompteur = "AxeCatSpeFuelCompteur";
        public const string AxeCatSpeFuelVehicule = "AxeCatSpeFuelVehicule";
        public const string AxeCatSpeFuelVolume = "AxeCatSpeFuelVolume";
        public const string AxeCatSpeHotelNbNights = "AxeCatSpeHotelNbNights";
        public const string AxeCatSpeHotelTaxAmount = "AxeCatSpeHotelTaxAmount";
        public const string AxeCatSpeRestoExternalGuests = "AxeCatSpeRestoExternalGuests";
        public const string AxeCatSpeRestoInternalGuests = "AxeCatSpeRestoInternalGuests";
        public const string AxeCatSpeRestoMealType = "AxeCatSpeRestoMealType";
        public const string AxeCatSpeRoadVehicule = "AxeCatSpeRoadVehicule";
        public const string AxeCatSpeTipAmount = "AxeCatSpeTipAmount";
        public const string AxeCatSpeTrainEnd = "AxeCatSpeTrainEnd";
        public const string AxeCatSpeTrainEndTime = "AxeCatSpeTrainEndTime";
        public const string AxeCatSpeTrainNumTrain = "AxeCatSpeTrainNumTrain";
        public const string AxeCatSpeTrainStart = "AxeCatSpeTrainStart";
        public const string AxeCatSpeTrainStartTime = "AxeCatSpeTrainStartTime";
        public const string AxeCatSpeVehicule = "AxeCatSpeVehicule";
        public const string AxeCatSpeVisitedPlace = "AxeCatSpeVisitedPlace";
        /// <summary>
        /// The values from here on are input kinds rather than field codes. Checkbox equals
        /// AxeType.Checkbox, and Dropdown and Specific spell the member names of AxeTypeEnum.
        /// </summary>
        public const string Checkbox = "Checkbox";
        public const string DateInput = "DateInput";
        public const string DecimalInput = "DecimalInput";
        public const string Dropdown = "Dropdown";
        public const string IntegerInput = "IntegerInput";
        public const string PerDiem = "PerDiem";
        public const string Specific = "Specific";
        public const string StringInput = "StringInput";
        public const string TimeInput = "TimeInput";
    }

    /// <summary>
    /// The narrowest AxeCatSpe set: only car rent, flight, fuel meter and volume, hotel, meal type,
    /// tip and train codes. AppliedRate, ChosenPlace, VisitedPlace, the guest counts and the
    /// vehicle codes have no constant here.
    /// </summary>
    [StringEnum]
    public static class CategoryTypeModel
    {
        public const string AxeCatSpeCarRentCompany = "AxeCatSpeCarRentCompany";
        public const string AxeCatSpeCarRentEnd = "AxeCatSpeCarRentEnd";
        public const string AxeCatSpeCarRentEndTime = "AxeCatSpeCarRentEndTime";
        public const string AxeCatSpeCarRentMarque = "AxeCatSpeCarRentMarque";
        public const string AxeCatSpeCarRentModel = "AxeCatSpeCarRentModel";
        public const string AxeCatSpeCarRentStart = "AxeCatSpeCarRentStart";
        public const string AxeCatSpeCarRentStartTime = "AxeCatSpeCarRentStartTime";
        public const string AxeCatSpeFlightCompany = "AxeCatSpeFlightCompany";
        public const string AxeCatSpeFlightEnd = "AxeCatSpeFlightEnd";
        public const string AxeCatSpeFlightEndTime = "AxeCatSpeFlightEndTime";
        public const string AxeCatSpeFlightNumber = "AxeCatSpeFlightNumber";
        public const string AxeCatSpeFlightStart = "AxeCatSpeFlightStart";
        public const string AxeCatSpeFlightStartTime = "AxeCatSpeFlightStartTime";
        public const string AxeCatSpeFuelCompteur = "AxeCatSpeFuelCompteur";
        public const string AxeCatSpeFuelVolume = "AxeCatSpeFuelVolume";
        public const string AxeCatSpeHotelCheckInDate = "AxeCatSpeHotelCheckInDate";
        public const string AxeCatSpeHotelNbNights = "AxeCatSpeHotelNbNights";
        public const string AxeCatSpeHotelTaxAmount = "AxeCatSpeHotelTaxAmount";
        public const string AxeCatSpeRestoMealType = "AxeCatSpeRestoMealType";
        public const string AxeCatSpeTipAmount = "AxeCatSpeTipAmount";
        public const string AxeCatSpeTrainEnd = "AxeCatSpeTrainEnd";
        public const string AxeCatSpeTrainEndTime = "AxeCatSpeTrainEndTime";
        public const string AxeCatSpeTrainNumTrain = "AxeCatSpeTrainNumTrain";
        public const string AxeCatSpeTrainStart = "AxeCatSpeTrainStart";
        public const string AxeCatSpeTrainStartTime = "AxeCatSpeTrainStartTime";
    }

    /// <summary>
    /// Members without explicit values are numbered from 0 in declaration order, so MissionOrders
    /// is 0 and Reports is 1. The same holds for every enum below except GeneralVehicleType.
    /// Inserting or reordering members changes their numbers while their names stay.
    /// </summary>
    public enum ExpenseReportReportMasterType
    {
        MissionOrders,
        Reports,
    }

    /// <summary>
    /// LastUsed is 0, so a PrefillTypes field left at its default reads as LastUsed, not as
    /// Nothing.
    /// </summary>
    public enum PrefillTypes
    {
        LastUsed,
        Nothing,
        Specific,
    }

    public enum ImpactRebillableValues
    {
        NotRebillable,
        Rebillable,
    }

    /// <summary>
    /// AmountTTC is 0 and Tax is 4. Parsing one of AxeApplicationSpecific's strings such as
    /// "CostCenter" into this enum fails, because it has no member of that name.
    /// </summary>
    public enum AppSpecificCodes
    {
        AmountTTC,
        PaymentMethod,
        Rebillable,
        Reimbursable,
        Tax,
    }

    public enum SpecificAxeType
    {
        CostCenter,
    }

    public enum WorkflowStepModelType
    {
        Comptable,
        SpecificComptable,
        SpecificManager,
    }

    /// <summary>
    /// No is 0, so a field of this type left at its default reads as No.
    /// </summary>
    public enum AllowExpenseDeletionMode
    {
        No,
        OnlyCreatedDuringWorflow,
    }

    /// <summary>
    /// Activated is 0 and therefore the default value; Closed is 1 and Suspended is 2.
    /// </summary>
    public enum IssuedCardStatus
    {
        Activated,
        Closed,
        Suspended,
    }

    /// <summary>
    /// Full is 0 and Hidden is 1. A default ReceiptSizes value therefore reads as Full.
    /// </summary>
    public enum ReceiptSizes
    {
        Full,
        Hidden,
    }

    /// <summary>
    /// AxeStatusType and AxeStatusTypeEnum have the same members and numbers (Hidden 0, Mandatory
    /// 1). They are still distinct types, so a value of one must be cast to be assigned to the
    /// other.
    /// </summary>
    public enum AxeStatusType
    {
        Hidden,
        Mandatory,
    }

    public enum AxeStatusTypeEnum
    {
        Hidden,
        Mandatory,
    }

    /// <summary>
    /// A single member numbered 0. The default value of the type is Hidden, so every AxeStatuses
    /// value that is not cast from another number is Hidden.
    /// </summary>
    public enum AxeStatuses
    {
        Hidden,
    }

    public enum AxeUsageMode
    {
        Optional,
    }

    /// <summary>
    /// Dropdown is 0 and Specific is 1. Both names also appear as strings in CategTypeSpecific.
    /// </summary>
    public enum AxeTypeEnum
    {
        Dropdown,
        Specific,
    }

    public enum CanModifyExpenses
    {
        YesBoth,
    }

    public enum EReportType
    {
        Reports,
    }

    /// <summary>
    /// Mandatory is 0, so an unset EExpenseLink reads as Mandatory rather than Optional.
    /// </summary>
    public enum EExpenseLink
    {
        Mandatory,
        Optional,
    }

    public enum EExpenseEntryType
    {
        Detail,
    }

    public enum PerDiemVariableType
    {
        AdditionalReimbursment,
    }

    /// <summary>
    /// None is the only member and is 0, so the type's default is None.
    /// </summary>
    public enum LimitOrForfait
    {
        None,
    }

    public enum ExpenseCategoryTypeEnum
    {
        Road,
    }

    public enum AxePreFillUserEnum
    {
        LastUsed,
    }

    public enum FavouriteSource
    {
        SelfEntry,
    }

    public enum ImportAknowledgementInternalRecipientsType
    {
        Both,
    }

    /// <summary>
    /// Report statuses named in the older generations of the managers, as workflow statuses.
    /// </summary>
    public static class ExpenseStatusEnum
    {
        /// <summary>
        /// A const of enum type whose value is StatusCode.Validated, 50, the same number as
        /// Accounted and EXECUTED. Ordering comparisons with it follow StatusCode: it is above
        /// ForAccounting (40) and below ToBePaid (60).
        /// </summary>
        public const StatusCode AccountizationDone = StatusCode.Validated;
    }

    public static class ExpenseReportStatus
    {
        /// <summary>
        /// This is StatusCode.Draft, 10, which every draft alias shares. StatusCode.Open ==
        /// ExpenseReportStatus.Draft is therefore true.
        /// </summary>
        public const StatusCode Draft = StatusCode.Draft;
    }

    public static class EReportStatus
    {
        /// <summary>
        /// Lower-case name, but the value is StatusCode.Draft, 10, equal to
        /// ExpenseReportStatus.Draft.
        /// </summary>
        public const StatusCode draft = StatusCode.Draft;
    }

    /// <summary>
    /// Translation codes the screens translate directly.
    /// </summary>
    public static class NameTradCode
    {
        /// <summary>
        /// These strings are lookup keys, not displayed text: each key selects a translation entry.
        /// Changing a value changes which entry is found.
        /// </summary>
        public const string CANCEL = "CANCEL";
        public const string DELETE = "DELETE";
        public const string EXPENSE_CATEGORY_MORE_CARMAINTENANCE = "EXPENSE_CATEGORY_MORE_CARMAINTENANCE";
        public const string EXPENSE_CATEGORY_MORE_FUEL = "EXPENSE_CATEGORY_MORE_FUEL";
        public const string EXPENSE_CATEGORY_MORE_HOTEL = "EXPENSE_CATEGORY_MORE_HOTEL";
        public const string EXPENSE_CATEGORY_MORE_MEAL = "EXPENSE_CATEGORY_MORE_MEAL";
        public const string EXPENSE_CATEGORY_MORE_PARKING = "EXPENSE_CATEGORY_MORE_PARKING";
        public const string EXPENSE_CATEGORY_MORE_PLANE = "EXPENSE_CATEGORY_MORE_PLANE";
        public const string EXPENSE_CATEGORY_MORE_RENTAL = "EXPENSE_CATEGORY_MORE_RENTAL";
        public const string EXPENSE_CATEGORY_MORE_TOLL = "EXPENSE_CATEGORY_MORE_TOLL";
        public const string EXPENSE_CATEGORY_MORE_TRAIN = "EXPENSE_CATEGORY_MORE_TRAIN";
        public const string EXPENSE_CATEGORY_TYPE_PERDIEM = "EXPENSE_CATEGORY_TYPE_PERDIEM";
        public const string EXPENSE_CLONE = "EXPENSE_CLONE";
        public const string EXPENSE_LINK_TO_TRANSACTION = "EXPENSE_LINK_TO_TRANSACTION";
        public const string EXPENSE_PERDIEM_EDIT = "EXPENSE_PERDIEM_EDIT";
        public const string EXPENSE_SWITCH_CATEGORY = "EXPENSE_SWITCH_CATEGORY";
        public const string MIN_LENGTH_REQUIRED = "MIN_LENGTH_REQUIRED";
        public const string NO = "NO";
        public const string NOT_EQUALS = "NOT_EQUALS";
        public const string NUMBER_OVERFLOW = "NUMBER_OVERFLOW";
        public const string OK = "OK";
        public const string POSTIVE_NUMBER_REQUIRED = "POSTIVE_NUMBER_REQUIRED";
        public const string REQUIRED_FIELD = "REQUIRED_FIELD";
        public const string YES = "YES";
    }

    /// <summary>
    /// Translation codes of the application texts, by feature.
    /// </summary>
    public static class CodeTradAPP
    {
        /// <summary>
        /// A nested class, so its codes are reached as
        /// CodeTradAPP.DailyAllowance.DAILY_ALLOWANCE_MOVE_ERROR and so on.
        /// </summary>
        public static class DailyAllowance
        {
            public const string DAILY_ALLOWANCE_24_HOURS_RULE_HOURS_COMMENT = "DAILY_ALLOWANCE_24_HOURS_RULE_HOURS_COMMENT";
            public const string DAILY_ALLOWANCE_DAY_COMMENT = "DAILY_ALLOWANCE_DAY_COMMENT";
            public const string DAILY_ALLOWANCE_DELETE_ERROR = "DAILY_ALLOWANCE_DELETE_ERROR";
            public const string DAILY_ALLOWANCE_HOURS8_LOCAL_TIME_COMMENT = "DAILY_ALLOWANCE_HOURS8_LOCAL_TIME_COMMENT";
            public const string DAILY_ALLOWANCE_HOURS_COMMENT = "DAILY_ALLOWANCE_HOURS_COMMENT";
            public const string DAILY_ALLOWANCE_HOURS_COMMENT_DETAIL = "DAILY_ALLOWANCE_HOURS_COMMENT_DETAIL";
            public const string DAILY_ALLOWANCE_HOURS_COMMENT_RETURN = "DAILY_ALLOWANCE_HOURS_COMMENT_RETURN";
            public const string DAILY_ALLOWANCE_MOVE_ERROR = "DAILY_ALLOWANCE_MOVE_ERROR";
            public const string DAILY_ALLOWANCE_TWENTY_FOUR_HOURS_INTERMEDIATE_STEP_ERROR = "DAILY_ALLOWANCE_TWENTY_FOUR_HOURS_INTERMEDIATE_STEP_ERROR";
            public const string DAILY_ALLOWANCE_TWENTY_FOUR_HOURS_START_END_ERROR = "DAILY_ALLOWANCE_TWENTY_FOUR_HOURS_START_END_ERROR";
        }
    }

    /// <summary>
    /// Names of the expense fields an axe's typeahead fills.
    /// </summary>
    [StringEnum]
    public static class ExpenseAutocomplete
    {
        /// <summary>
        /// These names differ from the AxeCatSpe codes they sit beside in meaning; for example,
        /// PlaneFlightNumber here versus AxeCatSpeFlightNumber. Nothing in this file maps one set
        /// onto the other.
        /// </summary>
        public const string AxeVehiculeMileage = "AxeVehiculeMileage";
        public const string PlaneArrival = "PlaneArrival";
        public const string PlaneArrivalTime = "PlaneArrivalTime";
        public const string PlaneCompany = "PlaneCompany";
        public const string PlaneDeparture = "PlaneDeparture";
        public const string PlaneDepartureTime = "PlaneDepartureTime";
        public const string PlaneFlightNumber = "PlaneFlightNumber";
        public const string RentalCarArrival = "RentalCarArrival";
        public const string RentalCarArrivalTime = "RentalCarArrivalTime";
        public const string RentalCarBrand = "RentalCarBrand";
        public const string RentalCarCompany = "RentalCarCompany";
        public const string RentalCarDeparture = "RentalCarDeparture";
        public const string RentalCarDepartureTime = "RentalCarDepartureTime";
        public const string RentalCarModel = "RentalCarModel";
        public const string TrainArrival = "TrainArrival";
        public const string TrainArrivalTime = "TrainArrivalTime";
        public const string TrainDeparture = "TrainDeparture";
        public const string TrainDepartureTime = "TrainDepartureTime";
        public const string TrainNumber = "TrainNumber";
    }

    public static class CoreConstants
    {
        public static class AccountTypes
        {
            /// <summary>
            /// Takes its value from AccountType, so this constant always equals AccountType.Free,
            /// and the next always equals AccountType.Pro.
            /// </summary>
            public const string Free = AccountType.Free;
            public const string Pro = AccountType.Pro;
        }

        public static class ExpenseCategoryTypes
        {
            /// <summary>
            /// The same string as ExpenseCategoryType.PerDiem and ExpenseTypeValue.PerDiem.
            /// </summary>
            public const string PerDiem = "PerDiem";
        }
    }

    public static class CommonCoreConstants
    {
        public static class PerDiemTypes
        {
            /// <summary>
            /// The same string as DailyAllowanceTypeValue.TwentyFourHoursRule and
            /// AccountPerDiemTypes.TwentyFourHoursRule.
            /// </summary>
            public const string TwentyFourHoursRule = "TwentyFourHoursRule";
        }
    }

    public static class ModelConstants
    {
        /// <summary>
        /// Ids of the general vehicle types (VehiculeTypeModel).
        /// </summary>
        public enum GeneralVehicleType
        {
            /// <summary>
            /// Ids are explicit and start at 1, so no member is 0, and default(GeneralVehicleType)
            /// is an unnamed value. Casting the id 4 gives Truck_Medium. Casting an id outside 1–8,
            /// such as 9, gives an unnamed value without an error; Enum.IsDefined tells the two
            /// cases apart.
            /// </summary>
            Car = 1,
            Motorbike = 2,
            Bike = 3,
            Truck_Medium = 4,
            Truck_Heavy = 5,
            Plane = 6,
            Ship = 7,
            Other = 8,
        }
    }

    public static class DataTypeString
    {
        public static class Axe
        {
            /// <summary>
            /// Axe.Type values for the typed inputs.
            /// </summary>
            public static class DataTypeString
            {
                /// <summary>
                /// The inner class has the same name as the outermost one. Outside it, Money is
                /// reached as DataTypeString.Axe.DataTypeString.Money, while inside Axe the short
                /// name DataTypeString means this nested class.
                /// </summary>
                public const string Money = "Money";
            }
        }
    }

    [StringEnum]
    public static class DocumentTypes
    {
        /// <summary>
        /// Takes its value from DocumentType, so each constant always equals the DocumentType
        /// constant of the same name.
        /// </summary>
        public const string Image = DocumentType.Image;
        public const string Pdf = DocumentType.Pdf;
    }
}
