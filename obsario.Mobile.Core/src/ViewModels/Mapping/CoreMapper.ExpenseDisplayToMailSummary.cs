/*
 * Builds a new obsario.Model.ExpenseDisplayModel from an existing one of the same type, as part of
 * the static partial CoreMapper. MapToExpenseDisplayModel1 assigns scalar and string members
 * straight across. It hands each nested object or collection to a MapTo helper, but only when that
 * member is non-null, so null members stay null in the result. Child expenses go through
 * MapToListOfExpenseDisplayModel and back into MapToExpenseDisplayModel1, so a nested Childs tree
 * is rebuilt level by level. Analytic values, the vehicle, the pre-approving mission-order expense
 * and the conversation summary each have their own helper here, and the callers check for null
 * before calling them.
 */
using System.Runtime.CompilerServices;

namespace obsario.Mobile.Core.ViewModels.Mapping;

public static partial class CoreMapper
{
    /// <summary>
    /// Returns null for a null source, otherwise a new instance whose members are filled from
    /// source in the order listed. Nested members go through other MapTo helpers. For example, a
    /// source whose Childs holds two expenses yields a new list of two newly mapped expenses, and
    /// each of those has its own Childs mapped the same way. The recursion is therefore as deep as
    /// the Childs nesting.
    /// </summary>
    private static obsario.Model.ExpenseDisplayModel MapToExpenseDisplayModel1(obsario.Model.ExpenseDisplayModel source)
    {
        // This guard lets the list mappers pass null elements through. A null entry in Childs
        // comes back as a null entry at the same position instead of causing a member access on
        // null.
        if (source == null)
        {
            return null;
        }
        // Each `x == null ? null : x` form yields the property's own value in both branches, so
        // those members end up equal to the source's. Only members routed through a MapTo call get
        // a newly built value. The null test before each call keeps a null member null. It is also
        // required because the list helpers in this file read source.Count and would throw on a
        // null collection.
        return new obsario.Model.ExpenseDisplayModel
        {
            ID = source.ID,
            UniqueID = (source.UniqueID == null ? null : source.UniqueID),
            Date = source.Date,
            CreationDate = source.CreationDate,
            CreationUserID = source.CreationUserID,
            Line1 = (source.Line1 == null ? null : source.Line1),
            Line2 = (source.Line2 == null ? null : source.Line2),
            AmountTTC = source.AmountTTC,
            AmountHT = source.AmountHT,
            AmountTaxe = source.AmountTaxe,
            Currency = (source.Currency == null ? null : source.Currency),
            CurrencyCode = (source.CurrencyCode == null ? null : source.CurrencyCode),
            UserConvertionRate = source.UserConvertionRate,
            CompanyConvertionRate = source.CompanyConvertionRate,
            AffectedUserID = source.AffectedUserID,
            UserAmount = source.UserAmount,
            UserAmountHT = source.UserAmountHT,
            UserAmountTaxe = source.UserAmountTaxe,
            UserCurrency = (source.UserCurrency == null ? null : source.UserCurrency),
            UserTipAmount = source.UserTipAmount,
            UserHotelTaxAmount = source.UserHotelTaxAmount,
            IsReimbursable = source.IsReimbursable,
            IsRebillable = source.IsRebillable,
            AmountReimbursed = source.AmountReimbursed,
            AmountReimbursedCalculated = source.AmountReimbursedCalculated,
            ReportName = (source.ReportName == null ? null : source.ReportName),
            ReportID = source.ReportID,
            ReportTypeID = source.ReportTypeID,
            Alerts = ((source.Alerts != null) ? MapToListOfString(source.Alerts) : null),
            Limits = ((source.Limits != null) ? MapToListOfString(source.Limits) : null),
            BlockingOccurences = ((source.BlockingOccurences != null) ? MapToListOfString(source.BlockingOccurences) : null),
            Comment = (source.Comment == null ? null : source.Comment),
            Reference = (source.Reference == null ? null : source.Reference),
            Description = (source.Description == null ? null : source.Description),
            ReceiptCount = source.ReceiptCount,
            FirstReceiptID = (source.FirstReceiptID == null ? null : source.FirstReceiptID),
            FirstReceiptType = (source.FirstReceiptType == null ? null : source.FirstReceiptType),
            FirstReceiptFileName = (source.FirstReceiptFileName == null ? null : source.FirstReceiptFileName),
            IsProPayment = source.IsProPayment,
            IsOBSARIOCardPayment = source.IsOBSARIOCardPayment,
            IsIncomplete = source.IsIncomplete,
            Childs = ((source.Childs != null) ? MapToListOfExpenseDisplayModel(source.Childs) : null),
            Taxes = ((source.Taxes != null) ? MapToListOfExpenseTaxeModel(source.Taxes) : null),
            CategoryID = source.CategoryID,
            PlafondRaisingUser = (source.PlafondRaisingUser == null ? null : source.PlafondRaisingUser),
            PlafondRaisedDate = source.PlafondRaisedDate,
            IconGlyph = (source.IconGlyph == null ? null : source.IconGlyph),
            IconBgColor = (source.IconBgColor == null ? null : source.IconBgColor),
            IconTextColor = (source.IconTextColor == null ? null : source.IconTextColor),
            Type = (source.Type == null ? null : source.Type),
            MileageVehiculeID = source.MileageVehiculeID,
            AxeVehiculeID = source.AxeVehiculeID,
            FuelVehiculeID = source.FuelVehiculeID,
            MileageDistance = source.MileageDistance,
            MileageDistanceDeducted = source.MileageDistanceDeducted,
            MileageIsReturnedToHome = source.MileageIsReturnedToHome,
            MileageIsStartedFromHome = source.MileageIsStartedFromHome,
            MileageRateImputed = source.MileageRateImputed,
            AccountingAccount = (source.AccountingAccount == null ? null : source.AccountingAccount),
            IsDebitingCompany = source.IsDebitingCompany,
            CategoryName = (source.CategoryName == null ? null : source.CategoryName),
            CategoryType = (source.CategoryType == null ? null : source.CategoryType),
            UnknownTaxeRate = source.UnknownTaxeRate,
            InvalidTaxeAmountDelta = source.InvalidTaxeAmountDelta,
            CalculatedAmountFromTaxes = source.CalculatedAmountFromTaxes,
            HotelCheckInDate = (source.HotelCheckInDate == null ? null : source.HotelCheckInDate),
            HotelNights = source.HotelNights,
            HotelTaxAmount = source.HotelTaxAmount,
            TipAmount = source.TipAmount,
            ReceiptProbatingDone = source.ReceiptProbatingDone,
            ReceiptProbatingNotAvailable = source.ReceiptProbatingNotAvailable,
            AlertCloneExpenseID = source.AlertCloneExpenseID,
            AlertPerDiemMealExpenseID = source.AlertPerDiemMealExpenseID,
            AlertDayOff = (source.AlertDayOff == null ? null : source.AlertDayOff),
            CompanyAmount = source.CompanyAmount,
            CompanyAmountHT = source.CompanyAmountHT,
            CompanyAmountTaxe = source.CompanyAmountTaxe,
            CompanyCurrency = (source.CompanyCurrency == null ? null : source.CompanyCurrency),
            CompanyCurrencyCode = (source.CompanyCurrencyCode == null ? null : source.CompanyCurrencyCode),
            CompanyMileageRebillablePriceMethod = (source.CompanyMileageRebillablePriceMethod == null ? null : source.CompanyMileageRebillablePriceMethod),
            CompanyMileageRebillableDefaultPrice = source.CompanyMileageRebillableDefaultPrice,
            MileageRebillablePrice = source.MileageRebillablePrice,
            MileageIsVehiculePro = source.MileageIsVehiculePro,
            ExpensePerDiemID = source.ExpensePerDiemID,
            ExpensePerDiemExpenseID = source.ExpensePerDiemExpenseID,
            PerDiemLabel = (source.PerDiemLabel == null ? null : source.PerDiemLabel),
            IsExpensePerDiemManyDays = source.IsExpensePerDiemManyDays,
            AxeValues = ((source.AxeValues != null) ? MapToListOfAxeValeurAxeModel(source.AxeValues) : null),
            ConfidenceIndex = source.ConfidenceIndex,
            Vehicle = ((source.Vehicle != null) ? MapToVehiculeModel(source.Vehicle) : null),
            MileageGoogleMapsDistanceCalculated = source.MileageGoogleMapsDistanceCalculated,
            MileageGoogleMapsDistanceDiff = source.MileageGoogleMapsDistanceDiff,
            DistanceUnit = (source.DistanceUnit == null ? null : source.DistanceUnit),
            FuelAverageConsumptionSinceLastRefill = source.FuelAverageConsumptionSinceLastRefill,
            MileageDistanceSinceLastRefill = source.MileageDistanceSinceLastRefill,
            FuelMileage = (source.FuelMileage == null ? null : source.FuelMileage),
            FuelVolume = (source.FuelVolume == null ? null : source.FuelVolume),
            AutoCreated = source.AutoCreated,
            CategAutoCreatedExpenseAllowDelete = source.CategAutoCreatedExpenseAllowDelete,
            ExpensePreApprovedByExpenseID = source.ExpensePreApprovedByExpenseID,
            ExpensePreApprovedByExpense = ((source.ExpensePreApprovedByExpense != null) ? MapToExpenseMissionOrderModel(source.ExpensePreApprovedByExpense) : null),
            CompanyID = source.CompanyID,
            DeductionAmountApplied = source.DeductionAmountApplied,
            ReportNumber = source.ReportNumber,
            CheckFlag = source.CheckFlag,
            CheckUserID = source.CheckUserID,
            CheckDate = source.CheckDate,
            ConversationsSummary = ((source.ConversationsSummary != null) ? MapToInternalMailConversationsSummaryModel(source.ConversationsSummary) : null),
            AlertVehicleStatus = (source.AlertVehicleStatus == null ? null : source.AlertVehicleStatus),
            InternalGuests = ((source.InternalGuests != null) ? MapToListOfString(source.InternalGuests) : null),
            ExternalGuests = ((source.ExternalGuests != null) ? MapToListOfString(source.ExternalGuests) : null),
            MealType = source.MealType,
            PlaneArrival = (source.PlaneArrival == null ? null : source.PlaneArrival),
            PlaneArrivalTime = (source.PlaneArrivalTime == null ? null : source.PlaneArrivalTime),
            PlaneCompany = (source.PlaneCompany == null ? null : source.PlaneCompany),
            PlaneDeparture = (source.PlaneDeparture == null ? null : source.PlaneDeparture),
            PlaneDepartureTime = (source.PlaneDepartureTime == null ? null : source.PlaneDepartureTime),
            PlaneFlightNumber = (source.PlaneFlightNumber == null ? null : source.PlaneFlightNumber),
            RentalCarArrival = (source.RentalCarArrival == null ? null : source.RentalCarArrival),
            RentalCarArrivalTime = (source.RentalCarArrivalTime == null ? null : source.RentalCarArrivalTime),
            RentalCarBrand = (source.RentalCarBrand == null ? null : source.RentalCarBrand),
            RentalCarCompany = (source.RentalCarCompany == null ? null : source.RentalCarCompany),
            RentalCarDeparture = (source.RentalCarDeparture == null ? null : source.RentalCarDeparture),
            RentalCarDepartureTime = (source.RentalCarDepartureTime == null ? null : source.RentalCarDepartureTime),
            RentalCarModel = (source.RentalCarModel == null ? null : source.RentalCarModel),
            TrainArrival = (source.TrainArrival == null ? null : source.TrainArrival),
            TrainArrivalTime = (source.TrainArrivalTime == null ? null : source.TrainArrivalTime),
            TrainDeparture = (source.TrainDeparture == null ? null : source.TrainDeparture),
            TrainDepartureTime = (source.TrainDepartureTime == null ? null : source.TrainDepartureTime),
            TrainNumber = (source.TrainNumber == null ? null : source.TrainNumber),
            TimeQuantity = source.TimeQuantity,
            TimePeriod = (source.TimePeriod == null ? null : source.TimePeriod),
            TimeRate = source.TimeRate,
            ExpenseModel = ((source.ExpenseModel != null) ? MapToExpenseModel(source.ExpenseModel) : null),
            BudgetTransaction = ((source.BudgetTransaction != null) ? MapToBudgetTransactionModel(source.BudgetTransaction) : null),
            RejectComment = (source.RejectComment == null ? null : source.RejectComment),
            RejectDate = source.RejectDate,
            HasAssociatedTransaction = source.HasAssociatedTransaction,
            IsSplittedExpense = source.IsSplittedExpense
        };
    }

    /// <summary>
    /// Maps each element through MapToExpenseDisplayModel1 and returns a new List in the same
    /// order. It needs a non-null source, which the Childs check in MapToExpenseDisplayModel1
    /// ensures. An empty source gives an empty list and no recursive calls.
    /// </summary>
    private static global::System.Collections.Generic.List<global::obsario.Model.ExpenseDisplayModel> MapToListOfExpenseDisplayModel(global::System.Collections.Generic.IReadOnlyCollection<global::obsario.Model.ExpenseDisplayModel> source)
    {
        // Pre-sizing to source.Count avoids growing the list while adding. Every element, null
        // included, adds exactly one entry, so a source of three children gives a list whose Count
        // is three.
        global::System.Collections.Generic.List<global::obsario.Model.ExpenseDisplayModel> list = new global::System.Collections.Generic.List<global::obsario.Model.ExpenseDisplayModel>(source.Count);
        // Enumerates in the collection's own order, so position i in the result holds the mapping
        // of the i-th element enumerated.
        foreach (global::obsario.Model.ExpenseDisplayModel item in source)
        {
            // This call re-enters the single-expense mapper, which in turn calls back into this
            // method for that element's own Childs when they are non-null.
            list.Add(MapToExpenseDisplayModel1(item));
        }
        // The returned list is newly allocated on every call, so adding to or removing from it
        // leaves the source collection untouched.
        return list;
    }

    /// <summary>
    /// Builds a new AxeValeurAxeModel from source, or returns null for a null source. Axe, AxeID,
    /// CreationDate, CreationUserID, Deleted, ID and UserCanChangeRebillable are read directly from
    /// source. Every other member is read through a cast to AxeValeurModel. Axe, Grantings and
    /// Repartition are the only members rebuilt by helpers.
    /// </summary>
    private static global::obsario.Model.AxeValeurAxeModel MapToAxeValeurAxeModel(global::obsario.Model.AxeValeurAxeModel source)
    {
        // As in MapToExpenseDisplayModel1, a null element inside AxeValues maps to a null entry
        // instead of failing, which keeps the output list aligned with the input.
        if (source == null)
        {
            return null;
        }
        // Grantings and Repartition are mapped by list helpers only when non-null, following the
        // same null-preserving pattern used for the expense's collections. RestreintGrantings,
        // ParentAxeValeurID and the validity dates are assigned as they are.
        return new global::obsario.Model.AxeValeurAxeModel
        {
            // The cast makes each of those accesses bind to the member as AxeValeurModel exposes
            // it. If AxeValeurAxeModel derives from AxeValeurModel and hides a same-named member,
            // the cast selects the AxeValeurModel one. Adding or removing a cast can therefore
            // change which value is copied.
            Axe = ((source.Axe != null) ? MapToAxeModel(source.Axe) : null),
            AxeID = source.AxeID,
            Code = (((global::obsario.Model.AxeValeurModel)source).Code == null ? null : ((global::obsario.Model.AxeValeurModel)source).Code),
            CreationDate = source.CreationDate,
            CreationUserID = source.CreationUserID,
            Deleted = source.Deleted,
            ID = source.ID,
            ImpactRebillableValue = (((global::obsario.Model.AxeValeurModel)source).ImpactRebillableValue == null ? null : ((global::obsario.Model.AxeValeurModel)source).ImpactRebillableValue),
            MakeCommentMandatory = ((global::obsario.Model.AxeValeurModel)source).MakeCommentMandatory,
            ParentAxeValeurID = ((global::obsario.Model.AxeValeurModel)source).ParentAxeValeurID,
            RestreintGrantings = ((global::obsario.Model.AxeValeurModel)source).RestreintGrantings,
            TradCode = (((global::obsario.Model.AxeValeurModel)source).TradCode == null ? null : ((global::obsario.Model.AxeValeurModel)source).TradCode),
            UniqueID = (((global::obsario.Model.AxeValeurModel)source).UniqueID == null ? null : ((global::obsario.Model.AxeValeurModel)source).UniqueID),
            UserCanChangeRebillable = source.UserCanChangeRebillable,
            ValidityDateFrom = ((global::obsario.Model.AxeValeurModel)source).ValidityDateFrom,
            ValidityDateTo = ((global::obsario.Model.AxeValeurModel)source).ValidityDateTo,
            Name = (((global::obsario.Model.AxeValeurModel)source).Name == null ? null : ((global::obsario.Model.AxeValeurModel)source).Name),
            ParentTradCode = (((global::obsario.Model.AxeValeurModel)source).ParentTradCode == null ? null : ((global::obsario.Model.AxeValeurModel)source).ParentTradCode),
            ParentCode = (((global::obsario.Model.AxeValeurModel)source).ParentCode == null ? null : ((global::obsario.Model.AxeValeurModel)source).ParentCode),
            CreatedBy = (((global::obsario.Model.AxeValeurModel)source).CreatedBy == null ? null : ((global::obsario.Model.AxeValeurModel)source).CreatedBy),
            Grantings = ((((global::obsario.Model.AxeValeurModel)source).Grantings != null) ? MapToListOfGrantingsModel(((global::obsario.Model.AxeValeurModel)source).Grantings) : null),
            HasRepartition = ((global::obsario.Model.AxeValeurModel)source).HasRepartition,
            Repartition = ((((global::obsario.Model.AxeValeurModel)source).Repartition != null) ? MapToListOfExportAccountingAnalyticGroupModel(((global::obsario.Model.AxeValeurModel)source).Repartition) : null),
            ExtraLabel = (((global::obsario.Model.AxeValeurModel)source).ExtraLabel == null ? null : ((global::obsario.Model.AxeValeurModel)source).ExtraLabel),
            ClientAddress = (((global::obsario.Model.AxeValeurModel)source).ClientAddress == null ? null : ((global::obsario.Model.AxeValeurModel)source).ClientAddress)
        };
    }

    /// <summary>
    /// Has the same shape as MapToListOfExpenseDisplayModel. The source must be non-null, which the
    /// AxeValues check ensures. Order and count are kept, null elements stay null, and an empty
    /// input yields an empty list.
    /// </summary>
    private static global::System.Collections.Generic.List<global::obsario.Model.AxeValeurAxeModel> MapToListOfAxeValeurAxeModel(global::System.Collections.Generic.IReadOnlyCollection<global::obsario.Model.AxeValeurAxeModel> source)
    {
        // Capacity is set from source.Count because exactly one entry is added per element.
        global::System.Collections.Generic.List<global::obsario.Model.AxeValeurAxeModel> list = new global::System.Collections.Generic.List<global::obsario.Model.AxeValeurAxeModel>(source.Count);
        foreach (global::obsario.Model.AxeValeurAxeModel item in source)
        {
            // Each element gets its own new AxeValeurAxeModel, so two equal elements in the source
            // still become two separate objects in the result.
            list.Add(MapToAxeValeurAxeModel(item));
        }
        return list;
    }

    /// <summary>
    /// Builds a new VehiculeModel from source. Unlike the mappers above it has no null check, so a
    /// null argument throws at the first member access. Its one caller in this file, the Vehicle
    /// member of MapToExpenseDisplayModel1, tests for null before calling.
    /// </summary>
    private static global::obsario.Model.VehiculeModel MapToVehiculeModel(global::obsario.Model.VehiculeModel source)
    {
        // Identifiers, flags, dates and counters are assigned as they are. Only the three
        // collections at the end go through helpers.
        return new global::obsario.Model.VehiculeModel
        {
            // Grantings, VehiculeDocuments and VehicleStatus are each mapped only when non-null.
            // RestreintGrantings is assigned directly rather than mapped.
            CarteGrisePhoto = ((source.CarteGrisePhoto == null) ? null : source.CarteGrisePhoto),
            CompanyID = source.CompanyID,
            CreationDate = source.CreationDate,
            CreationUserID = source.CreationUserID,
            Deleted = source.Deleted,
            ID = source.ID,
            Immatriculation = ((source.Immatriculation == null) ? null : source.Immatriculation),
            IndemniteDeviseID = source.IndemniteDeviseID,
            IndemniteKm = source.IndemniteKm,
            IsValidatedAccounting = source.IsValidatedAccounting,
            IsVehiculeLoan = source.IsVehiculeLoan,
            IsVehiculePerso = source.IsVehiculePerso,
            IsVehiculeRental = source.IsVehiculeRental,
            LastModificationDate = source.LastModificationDate,
            Marque = ((source.Marque == null) ? null : source.Marque),
            Modele = ((source.Modele == null) ? null : source.Modele),
            NbChevaux = source.NbChevaux,
            RestreintGrantings = source.RestreintGrantings,
            TypeRemboursement = ((source.TypeRemboursement == null) ? null : source.TypeRemboursement),
            UniqueID = ((source.UniqueID == null) ? null : source.UniqueID),
            VehiculeBaremKmID = source.VehiculeBaremKmID,
            VehiculeClassificationID = source.VehiculeClassificationID,
            VehiculeFuelID = source.VehiculeFuelID,
            VehiculePersoNbKmInit = source.VehiculePersoNbKmInit,
            VehiculePersoPeriodeInit = source.VehiculePersoPeriodeInit,
            VehiculeTypeID = source.VehiculeTypeID,
            Grantings = ((source.Grantings != null) ? MapToListOfGrantingsModel(source.Grantings) : null),
            VehiculeDocuments = ((source.VehiculeDocuments != null) ? MapToListOfVehiculeDocumentModel(source.VehiculeDocuments) : null),
            VehicleStatus = ((source.VehicleStatus != null) ? MapToListOfVehiculeStatusModel(source.VehicleStatus) : null)
        };
    }

    /// <summary>
    /// Builds a new ExpenseMissionOrderModel with every member assigned directly and no helper
    /// calls, so unlike the expense mapper it never recurses. It has no null check. The
    /// ExpensePreApprovedByExpense test in MapToExpenseDisplayModel1 keeps null from reaching it.
    /// </summary>
    private static global::obsario.Model.ExpenseMissionOrderModel MapToExpenseMissionOrderModel(global::obsario.Model.ExpenseMissionOrderModel source)
    {
        // The summary fields PreApprovedExpensesCount, PreApprovedExpensesTotalAmount and
        // PreApprovedExpensesCurrency are taken as the source holds them and are not recomputed
        // from any expense list here.
        return new global::obsario.Model.ExpenseMissionOrderModel
        {
            ID = source.ID,
            Reference = ((source.Reference == null) ? null : source.Reference),
            ExpenseDate = source.ExpenseDate,
            ExpenseReportID = source.ExpenseReportID,
            AmountTTC = source.AmountTTC,
            ReportName = ((source.ReportName == null) ? null : source.ReportName),
            ReportNumber = source.ReportNumber,
            Description = ((source.Description == null) ? null : source.Description),
            Currency = ((source.Currency == null) ? null : source.Currency),
            CategoryType = ((source.CategoryType == null) ? null : source.CategoryType),
            CategoryName = ((source.CategoryName == null) ? null : source.CategoryName),
            IconGlyph = ((source.IconGlyph == null) ? null : source.IconGlyph),
            IconBgColor = ((source.IconBgColor == null) ? null : source.IconBgColor),
            IconTextColor = ((source.IconTextColor == null) ? null : source.IconTextColor),
            PreApprovedExpensesCount = source.PreApprovedExpensesCount,
            PreApprovedExpensesTotalAmount = source.PreApprovedExpensesTotalAmount,
            PreApprovedExpensesCurrency = ((source.PreApprovedExpensesCurrency == null) ? null : source.PreApprovedExpensesCurrency),
            DeviseID = source.DeviseID,
            ExpenseCategoryID = source.ExpenseCategoryID,
            ExpenseReportTypeID = source.ExpenseReportTypeID
        };
    }

    /// <summary>
    /// Builds a new InternalMailConversationsSummaryModel from Status, ConversationsCount and
    /// OpenedConversationsCount. It needs a non-null source. MapToExpenseDisplayModel1 calls it
    /// only when ConversationsSummary is non-null.
    /// </summary>
    private static global::obsario.Model.InternalMailConversationsSummaryModel MapToInternalMailConversationsSummaryModel(global::obsario.Model.InternalMailConversationsSummaryModel source)
    {
        return new global::obsario.Model.InternalMailConversationsSummaryModel
        {
            // Status stays null when the source's Status is null. The two counts are copied
            // unchanged and not checked against each other, so the result holds whatever pair the
            // source held.
            Status = ((source.Status == null) ? null : source.Status),
            ConversationsCount = source.ConversationsCount,
            OpenedConversationsCount = source.OpenedConversationsCount
        };
    }
}
