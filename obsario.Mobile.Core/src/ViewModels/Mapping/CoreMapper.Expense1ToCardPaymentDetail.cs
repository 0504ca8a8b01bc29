/*
 * Builds a new copy of an expense object graph from an existing one of the same types, so the
 * result can be changed without touching the source's top-level objects. Each mapper creates a
 * fresh destination, copies scalar and string members by plain assignment, and passes each nested
 * object or collection to its matching MapTo method. The nested calls recurse: child expenses and
 * the per-diem expense's own Expense lead back into MapToExpenseModel1. Collection mappers keep
 * the source order and the positions of null entries. Null reference members stay null rather than
 * becoming empty objects or empty lists.
 */
using System.Collections.Generic;

namespace obsario.Mobile.Core.ViewModels.Mapping;

public static partial class CoreMapper
{
    /// <summary>
    /// Copies one expense member by member into a new ExpenseModel. Child expenses and the per-diem
    /// expense's Expense are copied by calling back into this method, so the whole reachable graph
    /// is walked. Recursion stops only where a link is null. Every call allocates a new object and
    /// nothing records which source objects were already visited, so an instance that is reachable
    /// by two paths ends up as two separate copies.
    /// </summary>
    private static obsario.Model.ExpenseModel MapToExpenseModel1(obsario.Model.ExpenseModel source)
    {
        // Returning null here lets callers pass possibly-null values straight in. Both
        // MapToListOfExpenseModel, for null list entries, and MapToExpensePerDiemExpenseModel, for
        // its Expense, rely on this.
        if (source == null) { return null; }

        // The destination always starts as a new instance, so the caller gets a different
        // top-level object even when every member value is the same.
        var d = new obsario.Model.ExpenseModel();
        // The pattern "x == null ? null : x" gives back x in both branches, so it copies the value
        // exactly as plain assignment would. A reference-type member ends up pointing at the same
        // object as the source, and a nullable value keeps its value or null. Only members sent
        // through a MapTo call get new instances.
        d.AccountingAccount = source.AccountingAccount == null ? null : source.AccountingAccount;
        d.AccountingAllocationMaxDeductibleAmount = source.AccountingAllocationMaxDeductibleAmount;
        d.AccountingAllocationRuleId = source.AccountingAllocationRuleId;
        d.AffectedUserID = source.AffectedUserID;
        d.AlertCloneExpenseID = source.AlertCloneExpenseID;
        d.AlertDayOff = source.AlertDayOff == null ? null : source.AlertDayOff;
        d.AlertDistance = source.AlertDistance;
        d.AlertPerDiemMealExpenseID = source.AlertPerDiemMealExpenseID;
        d.AlertVat = source.AlertVat;
        d.AlertVehicleStatus = source.AlertVehicleStatus == null ? null : source.AlertVehicleStatus;
        d.AmountReimbursableCalculated = source.AmountReimbursableCalculated;
        d.AmountReimbursableEffective = source.AmountReimbursableEffective;
        d.AmountTTC = source.AmountTTC;
        d.AppliedRate = source.AppliedRate == null ? null : source.AppliedRate;
        d.AutoCreated = source.AutoCreated;
        d.AxeVehiculeID = source.AxeVehiculeID;
        d.AxeVehiculeMileage = source.AxeVehiculeMileage == null ? null : source.AxeVehiculeMileage;
        d.CheckDate = source.CheckDate;
        d.CheckUserID = source.CheckUserID;
        d.ChosenPlace = source.ChosenPlace == null ? null : source.ChosenPlace;
        d.Comment = source.Comment == null ? null : source.Comment;
        d.CompanyConvRateCalculated = source.CompanyConvRateCalculated;
        d.CreatedFromExpenseID = source.CreatedFromExpenseID;
        d.CreationDate = source.CreationDate;
        d.CreationUserID = source.CreationUserID;
        d.DeductionAmountApplied = source.DeductionAmountApplied;
        d.Deleted = source.Deleted;
        d.Description = source.Description == null ? null : source.Description;
        d.DetailExpenseReportID = source.DetailExpenseReportID;
        d.DeviseID = source.DeviseID;
        d.ExpenseCategoryID = source.ExpenseCategoryID;
        d.ExpenseDate = source.ExpenseDate;
        d.ExpensePreApprovedByExpenseID = source.ExpensePreApprovedByExpenseID;
        d.ExpenseReportID = source.ExpenseReportID;
        d.ExpenseReportTypeID = source.ExpenseReportTypeID;
        d.ExpenseType = source.ExpenseType == null ? null : source.ExpenseType;
        d.ForfeitQty = source.ForfeitQty;
        d.FuelAverageConsumptionSinceLastRefill = source.FuelAverageConsumptionSinceLastRefill;
        d.FuelMileage = source.FuelMileage == null ? null : source.FuelMileage;
        d.FuelVehiculeID = source.FuelVehiculeID;
        d.FuelVolume = source.FuelVolume == null ? null : source.FuelVolume;
        d.HotelCheckInDate = source.HotelCheckInDate == null ? null : source.HotelCheckInDate;
        d.HotelNights = source.HotelNights == null ? null : source.HotelNights;
        d.HotelTaxAmount = source.HotelTaxAmount == null ? null : source.HotelTaxAmount;
        // The identifiers, including ID and the foreign-key IDs around it, are copied unchanged,
        // so the copy still refers to the same stored records as the source.
        d.ID = source.ID;
        d.ImputCompanyDeviseConvRate = source.ImputCompanyDeviseConvRate;
        d.ImputCompanyDeviseID = source.ImputCompanyDeviseID;
        d.InternalMailConversationStatus = source.InternalMailConversationStatus == null ? null : source.InternalMailConversationStatus;
        d.IsAbroadExpense = source.IsAbroadExpense;
        d.IsExceedingOrToReimburse = source.IsExceedingOrToReimburse;
        d.IsForeignExpense = source.IsForeignExpense;
        d.IsIncomplete = source.IsIncomplete;
        d.IsRebillable = source.IsRebillable;
        d.IsReimbursable = source.IsReimbursable;
        d.LastModificationDate = source.LastModificationDate;
        d.MealExternalGuests = source.MealExternalGuests == null ? null : source.MealExternalGuests;
        d.MealInternalGuests = source.MealInternalGuests == null ? null : source.MealInternalGuests;
        d.MealType = source.MealType;
        d.MileageDistance = source.MileageDistance;
        d.MileageDistanceDeducted = source.MileageDistanceDeducted;
        d.MileageDistanceSinceLastRefill = source.MileageDistanceSinceLastRefill;
        d.MileageGoogleMapsDistanceCalculated = source.MileageGoogleMapsDistanceCalculated;
        d.MileageIsReturnedToHome = source.MileageIsReturnedToHome;
        d.MileageIsStartedFromHome = source.MileageIsStartedFromHome;
        d.MileageRateImputed = source.MileageRateImputed;
        d.MileageVehiculeID = source.MileageVehiculeID;
        d.OcrAmountRead = source.OcrAmountRead;
        d.OcrAmountTTC = source.OcrAmountTTC;
        d.OcrBic = source.OcrBic == null ? null : source.OcrBic;
        d.OcrCodeActivite = source.OcrCodeActivite == null ? null : source.OcrCodeActivite;
        d.OcrCurrency = source.OcrCurrency == null ? null : source.OcrCurrency;
        d.OcrDate = source.OcrDate;
        d.OcrDescription = source.OcrDescription == null ? null : source.OcrDescription;
        d.OcrDueDate = source.OcrDueDate;
        d.OcrExpenseCategories = source.OcrExpenseCategories == null ? null : source.OcrExpenseCategories;
        d.OcrExpenseTime = source.OcrExpenseTime;
        d.OcrFuelType = source.OcrFuelType == null ? null : source.OcrFuelType;
        d.OcrFuelVolume = source.OcrFuelVolume;
        d.OcrHotelNights = source.OcrHotelNights;
        d.OcrHotelTaxAmount = source.OcrHotelTaxAmount;
        d.OcrIban = source.OcrIban == null ? null : source.OcrIban;
        d.OcrInvoiceNumber = source.OcrInvoiceNumber == null ? null : source.OcrInvoiceNumber;
        d.OcrOrderNumber = source.OcrOrderNumber == null ? null : source.OcrOrderNumber;
        d.OcrPaymentMethodType = source.OcrPaymentMethodType == null ? null : source.OcrPaymentMethodType;
        d.OcrPurchaseOrderNumber = source.OcrPurchaseOrderNumber == null ? null : source.OcrPurchaseOrderNumber;
        d.OcrQuotationNumber = source.OcrQuotationNumber == null ? null : source.OcrQuotationNumber;
        d.OcrSiren = source.OcrSiren == null ? null : source.OcrSiren;
        d.OcrSiret = source.OcrSiret == null ? null : source.OcrSiret;
        d.OcrTaxes = source.OcrTaxes == null ? null : source.OcrTaxes;
        d.OcrTipAmount = source.OcrTipAmount;
        d.OcrTvaIntra = source.OcrTvaIntra == null ? null : source.OcrTvaIntra;
        d.OcrTypeCategSuggere = source.OcrTypeCategSuggere == null ? null : source.OcrTypeCategSuggere;
        d.ParentExpenseID = source.ParentExpenseID;
        d.PlafondIsRaised = source.PlafondIsRaised;
        d.PlafondRaisedDate = source.PlafondRaisedDate;
        d.PlafondRaisingUserID = source.PlafondRaisingUserID;
        d.PlaneArrival = source.PlaneArrival == null ? null : source.PlaneArrival;
        d.PlaneArrivalTime = source.PlaneArrivalTime == null ? null : source.PlaneArrivalTime;
        d.PlaneCompany = source.PlaneCompany == null ? null : source.PlaneCompany;
        d.PlaneDeparture = source.PlaneDeparture == null ? null : source.PlaneDeparture;
        d.PlaneDepartureTime = source.PlaneDepartureTime == null ? null : source.PlaneDepartureTime;
        d.PlaneFlightNumber = source.PlaneFlightNumber == null ? null : source.PlaneFlightNumber;
        d.PredictiveVerificationConfidenceIndex = source.PredictiveVerificationConfidenceIndex;
        d.Reference = source.Reference == null ? null : source.Reference;
        d.RentalCarArrival = source.RentalCarArrival == null ? null : source.RentalCarArrival;
        d.RentalCarArrivalTime = source.RentalCarArrivalTime == null ? null : source.RentalCarArrivalTime;
        d.RentalCarBrand = source.RentalCarBrand == null ? null : source.RentalCarBrand;
        d.RentalCarCompany = source.RentalCarCompany == null ? null : source.RentalCarCompany;
        d.RentalCarDeparture = source.RentalCarDeparture == null ? null : source.RentalCarDeparture;
        d.RentalCarDepartureTime = source.RentalCarDepartureTime == null ? null : source.RentalCarDepartureTime;
        d.RentalCarModel = source.RentalCarModel == null ? null : source.RentalCarModel;
        d.RentalCarVehiculeTypeID = source.RentalCarVehiculeTypeID;
        d.TimePeriod = source.TimePeriod == null ? null : source.TimePeriod;
        d.TimeQuantity = source.TimeQuantity;
        d.TimeRate = source.TimeRate;
        d.TipAmount = source.TipAmount == null ? null : source.TipAmount;
        d.TrainArrival = source.TrainArrival == null ? null : source.TrainArrival;
        d.TrainArrivalTime = source.TrainArrivalTime == null ? null : source.TrainArrivalTime;
        d.TrainDeparture = source.TrainDeparture == null ? null : source.TrainDeparture;
        d.TrainDepartureTime = source.TrainDepartureTime == null ? null : source.TrainDepartureTime;
        d.TrainNumber = source.TrainNumber == null ? null : source.TrainNumber;
        // UniqueID is copied as is, so the source and the copy share the same unique key.
        d.UniqueID = source.UniqueID == null ? null : source.UniqueID;
        d.UserConvRateCalculated = source.UserConvRateCalculated;
        d.UserDeviseConvRate = source.UserDeviseConvRate;
        d.UserDeviseID = source.UserDeviseID;
        d.VisitedPlace = source.VisitedPlace == null ? null : source.VisitedPlace;
        // Nested collections follow a fixed rule. A null source list gives a null destination
        // list, not an empty one. A non-null list, even an empty one, gives a new list. The null
        // check is required because the list mappers read source.Count without guarding against
        // null.
        if (source.ExpenseTaxes != null)
        {
            d.ExpenseTaxes = MapToListOfExpenseTaxeModel(source.ExpenseTaxes);
        }
        else
        {
            d.ExpenseTaxes = null;
        }
        if (source.Report != null)
        {
            // The report is mapped by its own MapTo method and gets no special treatment here
            // beyond the null guard.
            d.Report = MapToExpenseReportModel(source.Report);
        }
        else
        {
            d.Report = null;
        }
        // Childs are copied through MapToListOfExpenseModel, which calls MapToExpenseModel1 for
        // each child. A tree of child expenses is therefore copied to its full depth.
        if (source.Childs != null)
        {
            d.Childs = MapToListOfExpenseModel(source.Childs);
        }
        else
        {
            d.Childs = null;
        }
        if (source.ExpensesAxesValeurs != null)
        {
            d.ExpensesAxesValeurs = MapToListOfExpensesAxesValeurModel(source.ExpensesAxesValeurs);
        }
        else
        {
            d.ExpensesAxesValeurs = null;
        }
        if (source.ExpenseMetadatas != null)
        {
            d.ExpenseMetadatas = MapToListOfExpenseMetadataModel(source.ExpenseMetadatas);
        }
        else
        {
            d.ExpenseMetadatas = null;
        }
        if (source.Messages != null)
        {
            d.Messages = MapToListOfExpenseValidationMessageModel(source.Messages);
        }
        else
        {
            d.Messages = null;
        }
        // Receipts, like the other collections in this block, are replaced as a whole list.
        // Individual items are never merged into an existing destination list, because d is always
        // new.
        if (source.Receipts != null)
        {
            d.Receipts = MapToListOfReceiptModel(source.Receipts);
        }
        else
        {
            d.Receipts = null;
        }
        if (source.ExpensePerDiemVariableAmounts != null)
        {
            d.ExpensePerDiemVariableAmounts = MapToListOfExpensePerDiemVariableAmountModel(source.ExpensePerDiemVariableAmounts);
        }
        else
        {
            d.ExpensePerDiemVariableAmounts = null;
        }
        // The per-diem mapper has no null check of its own, so this guard is the only thing that
        // keeps a null ExpensePerDiemExpense from reaching it.
        if (source.ExpensePerDiemExpense != null)
        {
            // This call can come back into MapToExpenseModel1 through the per-diem's Expense
            // member, so the copy continues through that link as well.
            d.ExpensePerDiemExpense = MapToExpensePerDiemExpenseModel(source.ExpensePerDiemExpense);
        }
        else
        {
            d.ExpensePerDiemExpense = null;
        }
        d.ExpensePerDiemType = source.ExpensePerDiemType == null ? null : source.ExpensePerDiemType;
        d.ExpensePendingID = source.ExpensePendingID;
        // ExpensePerDiemExpenseID is copied as a plain value, separately from the
        // ExpensePerDiemExpense object mapped above. The two are not checked against each other.
        d.ExpensePerDiemExpenseID = source.ExpensePerDiemExpenseID;
        d.IsExpensePerDiemManyDays = source.IsExpensePerDiemManyDays;
        if (source.Vehicle != null)
        {
            d.Vehicle = MapToVehiculeModel(source.Vehicle);
        }
        else
        {
            d.Vehicle = null;
        }
        if (source.ExpensePreApprovedByExpense != null)
        {
            d.ExpensePreApprovedByExpense = MapToExpenseMissionOrderModel(source.ExpensePreApprovedByExpense);
        }
        else
        {
            d.ExpensePreApprovedByExpense = null;
        }
        // CheckUserName is copied as is, alongside CheckUserID copied earlier.
        d.CheckUserName = source.CheckUserName == null ? null : source.CheckUserName;
        if (source.ConversationsSummary != null)
        {
            d.ConversationsSummary = MapToInternalMailConversationsSummaryModel(source.ConversationsSummary);
        }
        else
        {
            d.ConversationsSummary = null;
        }
        if (source.ExpenseSplitSlices != null)
        {
            d.ExpenseSplitSlices = MapToListOfExpenseSplitSliceModel(source.ExpenseSplitSlices);
        }
        else
        {
            d.ExpenseSplitSlices = null;
        }
        if (source.BudgetTransaction != null)
        {
            d.BudgetTransaction = MapToBudgetTransactionModel(source.BudgetTransaction);
        }
        else
        {
            d.BudgetTransaction = null;
        }
        // MapToExpenseCategoryModel reads source members without a null check, so this guard
        // prevents a null dereference when an expense has no loaded category.
        if (source.ExpenseCategoryModel != null)
        {
            d.ExpenseCategoryModel = MapToExpenseCategoryModel(source.ExpenseCategoryModel);
        }
        else
        {
            d.ExpenseCategoryModel = null;
        }
        // LinkedCardTransactionUniqueId and the payment detail below are copied independently. The
        // code does not require that both are set or both are null.
        d.LinkedCardTransactionUniqueId = source.LinkedCardTransactionUniqueId == null ? null : source.LinkedCardTransactionUniqueId;
        // MapToCardTransactionPaymentDetail also has no null check, so it is reached only when
        // this detail exists.
        if (source.LinkedCardTransactionPaymentDetail != null)
        {
            d.LinkedCardTransactionPaymentDetail = MapToCardTransactionPaymentDetail(source.LinkedCardTransactionPaymentDetail);
        }
        else
        {
            d.LinkedCardTransactionPaymentDetail = null;
        }
        if (source.AccountingAllocationRule != null)
        {
            d.AccountingAllocationRule = MapToAccountingAllocationRuleModel(source.AccountingAllocationRule);
        }
        else
        {
            d.AccountingAllocationRule = null;
        }
        d.ForceConfidenceIndex = source.ForceConfidenceIndex;
        return d;
    }

    /// <summary>
    /// Copies a collection of expenses into a new List in the source's enumeration order. The
    /// source must not be null, because Count is read first. The callers in this file check for
    /// null before they call.
    /// </summary>
    private static List<obsario.Model.ExpenseModel> MapToListOfExpenseModel(IReadOnlyCollection<obsario.Model.ExpenseModel> source)
    {
        // The capacity is preset to source.Count, so the list never has to grow while it is being
        // filled. A source with Count 0 gives an empty list, not null.
        List<obsario.Model.ExpenseModel> d = new List<obsario.Model.ExpenseModel>(source.Count);
        foreach (var src in source)
        {
            // MapToExpenseModel1 returns null for a null entry, so positions are kept. For
            // example, the three entries [a, null, b] become [copy of a, null, copy of b], and the
            // list still has Count 3.
            d.Add(MapToExpenseModel1(src));
        }
        return d;
    }

    /// <summary>
    /// Copies one metadata entry: ExpenseID, Key and Value. A null source gives null.
    /// </summary>
    private static obsario.Model.ExpenseMetadataModel MapToExpenseMetadataModel(obsario.Model.ExpenseMetadataModel source)
    {
        if (source == null) { return null; }

        // Key and Value go through the same pass-through conditional as in the expense mapper, so
        // the copy shares the source's values.
        return new obsario.Model.ExpenseMetadataModel { ExpenseID = source.ExpenseID, Key = source.Key == null ? null : source.Key, Value = source.Value == null ? null : source.Value };
    }

    /// <summary>
    /// Same shape as the other list mappers. The source must not be null, order is kept, and null
    /// entries stay null because the element mapper returns null for them.
    /// </summary>
    private static List<obsario.Model.ExpenseMetadataModel> MapToListOfExpenseMetadataModel(IReadOnlyCollection<obsario.Model.ExpenseMetadataModel> source)
    {
        List<obsario.Model.ExpenseMetadataModel> d = new List<obsario.Model.ExpenseMetadataModel>(source.Count);
        foreach (var src in source)
        {
            d.Add(MapToExpenseMetadataModel(src));
        }
        return d;
    }

    /// <summary>
    /// Copies one validation message and its list of message values. A null source gives null, so a
    /// null entry in Messages stays null in the copied list.
    /// </summary>
    private static obsario.Model.ExpenseValidationMessageModel MapToExpenseValidationMessageModel(obsario.Model.ExpenseValidationMessageModel source)
    {
        if (source == null) { return null; }

        var d = new obsario.Model.ExpenseValidationMessageModel();
        d.CategoryTradCode = source.CategoryTradCode == null ? null : source.CategoryTradCode;
        d.ExpenseID = source.ExpenseID;
        d.ID = source.ID;
        d.RuleUniqueID = source.RuleUniqueID == null ? null : source.RuleUniqueID;
        d.TradCode = source.TradCode == null ? null : source.TradCode;
        d.Type = source.Type == null ? null : source.Type;
        // MessageValues follows the same null-list rule as the expense's collections: null stays
        // null, and a non-null list goes to its list mapper.
        if (source.MessageValues != null)
        {
            d.MessageValues = MapToListOfExpenseValidationMessageValueModel(source.MessageValues);
        }
        else
        {
            d.MessageValues = null;
        }
        return d;
    }

    /// <summary>
    /// Used by MapToExpenseModel1 for Messages. Each element is mapped in order, and the capacity
    /// equals source.Count.
    /// </summary>
    private static List<obsario.Model.ExpenseValidationMessageModel> MapToListOfExpenseValidationMessageModel(IReadOnlyCollection<obsario.Model.ExpenseValidationMessageModel> source)
    {
        List<obsario.Model.ExpenseValidationMessageModel> d = new List<obsario.Model.ExpenseValidationMessageModel>(source.Count);
        foreach (var src in source)
        {
            d.Add(MapToExpenseValidationMessageModel(src));
        }
        return d;
    }

    /// <summary>
    /// Copies one per-diem variable amount together with its PerDiemAmount and PerDiemVariable.
    /// Because it returns null for a null source, MapToExpensePerDiemExpenseModel can pass Rate to
    /// it without checking first.
    /// </summary>
    private static obsario.Model.ExpensePerDiemVariableAmountModel MapToExpensePerDiemVariableAmountModel(obsario.Model.ExpensePerDiemVariableAmountModel source)
    {
        if (source == null) { return null; }

        var d = new obsario.Model.ExpensePerDiemVariableAmountModel();
        d.AmountCalculated = source.AmountCalculated;
        d.DeductionCount = source.DeductionCount;
        d.ExpensePerDiemExpenseID = source.ExpensePerDiemExpenseID;
        d.ID = source.ID;
        d.PerDiemAmountID = source.PerDiemAmountID;
        d.UniqueID = source.UniqueID == null ? null : source.UniqueID;
        if (source.PerDiemAmount != null)
        {
            d.PerDiemAmount = MapToPerDiemAmountModel(source.PerDiemAmount);
        }
        else
        {
            d.PerDiemAmount = null;
        }
        if (source.PerDiemVariable != null)
        {
            d.PerDiemVariable = MapToPerDiemVariableModel(source.PerDiemVariable);
        }
        else
        {
            d.PerDiemVariable = null;
        }
        // Activated is assigned after the nested objects. No member depends on another here, so
        // each assignment only copies its own value.
        d.Activated = source.Activated;
        return d;
    }

    /// <summary>
    /// This one list mapper serves Rates, Deductions and Overnights, plus the expense's
    /// ExpensePerDiemVariableAmounts, so all four lists are copied the same way.
    /// </summary>
    private static List<obsario.Model.ExpensePerDiemVariableAmountModel> MapToListOfExpensePerDiemVariableAmountModel(IReadOnlyCollection<obsario.Model.ExpensePerDiemVariableAmountModel> source)
    {
        List<obsario.Model.ExpensePerDiemVariableAmountModel> d = new List<obsario.Model.ExpensePerDiemVariableAmountModel>(source.Count);
        foreach (var src in source)
        {
            d.Add(MapToExpensePerDiemVariableAmountModel(src));
        }
        return d;
    }

    /// <summary>
    /// Copies a per-diem expense. There is no null check, so source must not be null. The caller in
    /// MapToExpenseModel1 checks for null before it calls.
    /// </summary>
    private static obsario.Model.ExpensePerDiemExpenseModel MapToExpensePerDiemExpenseModel(obsario.Model.ExpensePerDiemExpenseModel source)
    {
        var d = new obsario.Model.ExpensePerDiemExpenseModel();
        d.AdditionalReimbursmentAmountCalculated = source.AdditionalReimbursmentAmountCalculated;
        d.AdditionalReimbursmentVariableID = source.AdditionalReimbursmentVariableID;
        d.DeductionRatioLimit = source.DeductionRatioLimit;
        d.ExpenseID = source.ExpenseID;
        d.ExpensePerDiemStepID = source.ExpensePerDiemStepID;
        d.ID = source.ID;
        d.UniqueID = source.UniqueID == null ? null : source.UniqueID;
        // Rate is passed without a null check because MapToExpensePerDiemVariableAmountModel
        // returns null for a null input.
        d.Rate = MapToExpensePerDiemVariableAmountModel(source.Rate);
        // Rates, Deductions and Overnights each keep null as null, and a non-null list becomes a
        // new list of copied amounts.
        if (source.Rates != null)
        {
            d.Rates = MapToListOfExpensePerDiemVariableAmountModel(source.Rates);
        }
        else
        {
            d.Rates = null;
        }
        if (source.Deductions != null)
        {
            d.Deductions = MapToListOfExpensePerDiemVariableAmountModel(source.Deductions);
        }
        else
        {
            d.Deductions = null;
        }
        if (source.Overnights != null)
        {
            d.Overnights = MapToListOfExpensePerDiemVariableAmountModel(source.Overnights);
        }
        else
        {
            d.Overnights = null;
        }
        // This uses the same PerDiemVariable mapper as the variable amounts, but with no null
        // check inside it, so the guard here is what handles a missing value.
        if (source.AdditionalReimbursmentVariable != null)
        {
            d.AdditionalReimbursmentVariable = MapToPerDiemVariableModel(source.AdditionalReimbursmentVariable);
        }
        else
        {
            d.AdditionalReimbursmentVariable = null;
        }
        // This goes back into MapToExpenseModel1, which accepts null, so no guard is needed. If
        // this Expense is set, the whole expense is copied again as a separate object. It is not
        // linked back to the expense that is being copied.
        d.Expense = MapToExpenseModel1(source.Expense);
        d.StepUniqueID = source.StepUniqueID == null ? null : source.StepUniqueID;
        return d;
    }

    /// <summary>
    /// Copies one split slice: category ID, date and amount including tax. A null source gives
    /// null.
    /// </summary>
    private static obsario.Model.ExpenseSplitSliceModel MapToExpenseSplitSliceModel(obsario.Model.ExpenseSplitSliceModel source)
    {
        if (source == null) { return null; }

        return new obsario.Model.ExpenseSplitSliceModel { ExpenseCategoryID = source.ExpenseCategoryID, ExpenseDate = source.ExpenseDate, ExpenseAmountTTC = source.ExpenseAmountTTC };
    }

    /// <summary>
    /// Keeps the order and any null positions of the split slices, and presets the capacity to
    /// source.Count.
    /// </summary>
    private static List<obsario.Model.ExpenseSplitSliceModel> MapToListOfExpenseSplitSliceModel(IReadOnlyCollection<obsario.Model.ExpenseSplitSliceModel> source)
    {
        List<obsario.Model.ExpenseSplitSliceModel> d = new List<obsario.Model.ExpenseSplitSliceModel>(source.Count);
        foreach (var src in source)
        {
            d.Add(MapToExpenseSplitSliceModel(src));
        }
        return d;
    }

    /// <summary>
    /// Copies an expense category with its limits, tax types, axis settings, accounting accounts
    /// and default splits. There is no null check, so source must not be null. MapToExpenseModel1
    /// checks for null before it calls.
    /// </summary>
    private static obsario.Model.ExpenseCategoryModel MapToExpenseCategoryModel(obsario.Model.ExpenseCategoryModel source)
    {
        var d = new obsario.Model.ExpenseCategoryModel();
        d.AccountingAccount = source.AccountingAccount == null ? null : source.AccountingAccount;
        d.Activated = source.Activated;
        d.AutoCreateExpenseAllowDelete = source.AutoCreateExpenseAllowDelete;
        d.AutoCreateExpenseCount = source.AutoCreateExpenseCount;
        d.BusinessTripNameRequiredType = source.BusinessTripNameRequiredType == null ? null : source.BusinessTripNameRequiredType;
        d.CanBeSplitted = source.CanBeSplitted;
        d.CopyAxeValuesFromMissionOrder = source.CopyAxeValuesFromMissionOrder == null ? null : source.CopyAxeValuesFromMissionOrder;
        d.CreatedByUser = source.CreatedByUser;
        d.CreationDate = source.CreationDate;
        d.CreationUserID = source.CreationUserID;
        d.Deleted = source.Deleted;
        d.ExpenseReportTypeID = source.ExpenseReportTypeID;
        d.ExpensesLinkedToMissionOrder = source.ExpensesLinkedToMissionOrder == null ? null : source.ExpensesLinkedToMissionOrder;
        d.FixIKAmount = source.FixIKAmount;
        d.FlatRateDeductionTemplateId = source.FlatRateDeductionTemplateId;
        d.ForfeitAmount = source.ForfeitAmount;
        d.ForfeitWithQuantity = source.ForfeitWithQuantity;
        d.IconBgColor = source.IconBgColor == null ? null : source.IconBgColor;
        d.IconGlyph = source.IconGlyph == null ? null : source.IconGlyph;
        d.IconTextColor = source.IconTextColor == null ? null : source.IconTextColor;
        d.ID = source.ID;
        d.IsAssetAccount = source.IsAssetAccount;
        d.LastModificationDate = source.LastModificationDate;
        d.LimitAlertText = source.LimitAlertText == null ? null : source.LimitAlertText;
        d.LimitBlocText = source.LimitBlocText == null ? null : source.LimitBlocText;
        d.LimitOrForfeitOrNone = source.LimitOrForfeitOrNone == null ? null : source.LimitOrForfeitOrNone;
        d.MaxOccurence = source.MaxOccurence;
        d.MaxOccurenceActivated = source.MaxOccurenceActivated;
        d.MaxOccurenceAlertText = source.MaxOccurenceAlertText == null ? null : source.MaxOccurenceAlertText;
        d.MaxOccurenceBlocText = source.MaxOccurenceBlocText == null ? null : source.MaxOccurenceBlocText;
        d.MaxOccurenceIsAlert = source.MaxOccurenceIsAlert;
        d.MaxOccurencePeriod = source.MaxOccurencePeriod == null ? null : source.MaxOccurencePeriod;
        d.PerDiemFillAnalyticsInCreation = source.PerDiemFillAnalyticsInCreation;
        d.PreventExpenseLinkingToOutOfRangeMissionOrder = source.PreventExpenseLinkingToOutOfRangeMissionOrder;
        d.TaxAutoCalculationID = source.TaxAutoCalculationID;
        d.TaxRecoverRate = source.TaxRecoverRate;
        d.TaxRecoverRateIsSpecFuel = source.TaxRecoverRateIsSpecFuel;
        d.TradCode = source.TradCode == null ? null : source.TradCode;
        d.TradCodeHint = source.TradCodeHint == null ? null : source.TradCodeHint;
        d.Type = source.Type == null ? null : source.Type;
        d.UniqueID = source.UniqueID == null ? null : source.UniqueID;
        // Each nested category collection keeps null as null and otherwise goes to its own list
        // mapper, as in the expense mapper.
        if (source.Limits != null)
        {
            d.Limits = MapToListOfExpenseCategoryLimitModel(source.Limits);
        }
        else
        {
            d.Limits = null;
        }
        if (source.AxeLimits != null)
        {
            d.AxeLimits = MapToListOfExpenseCategoryAxeLimitDisplayModel(source.AxeLimits);
        }
        else
        {
            d.AxeLimits = null;
        }
        if (source.TaxTypes != null)
        {
            d.TaxTypes = MapToListOfTaxTypeModel(source.TaxTypes);
        }
        else
        {
            d.TaxTypes = null;
        }
        if (source.AxeStatus != null)
        {
            d.AxeStatus = MapToListOfAxeStatusInCategModel(source.AxeStatus);
        }
        else
        {
            d.AxeStatus = null;
        }
        if (source.ExportAccSpeMultiAccountVATs != null)
        {
            d.ExportAccSpeMultiAccountVATs = MapToListOfExportAccSpeMultiAccountVATModel(source.ExportAccSpeMultiAccountVATs);
        }
        else
        {
            d.ExportAccSpeMultiAccountVATs = null;
        }
        // The display text members (Name, Comment, BlocText, AlertText and the limit text values)
        // are copied with the same pass-through conditional as the others.
        d.Name = source.Name == null ? null : source.Name;
        d.Comment = source.Comment == null ? null : source.Comment;
        d.BlocText = source.BlocText == null ? null : source.BlocText;
        d.AlertText = source.AlertText == null ? null : source.AlertText;
        d.LimitBlocTextValue = source.LimitBlocTextValue == null ? null : source.LimitBlocTextValue;
        d.LimitAlertTextValue = source.LimitAlertTextValue == null ? null : source.LimitAlertTextValue;
        d.DefaultDeviseID = source.DefaultDeviseID;
        // FlatRateDeduction is mapped as an object when present. FlatRateDeductionTemplateId,
        // copied above, is kept as an independent value.
        if (source.FlatRateDeduction != null)
        {
            d.FlatRateDeduction = MapToFlatRateDeductionTemplateModel(source.FlatRateDeduction);
        }
        else
        {
            d.FlatRateDeduction = null;
        }
        if (source.DefaultSplits != null)
        {
            d.DefaultSplits = MapToListOfExpenseCategorieDefaultSplitModel(source.DefaultSplits);
        }
        else
        {
            d.DefaultSplits = null;
        }
        if (source.AccountingAccounts != null)
        {
            d.AccountingAccounts = MapToListOfExpenseCategoryAccountingAccountModel(source.AccountingAccounts);
        }
        else
        {
            d.AccountingAccounts = null;
        }
        return d;
    }

    /// <summary>
    /// Copies a card transaction payment detail in a single object initializer. There is no null
    /// check, so the caller must pass a non-null source, which MapToExpenseModel1 does.
    /// </summary>
    private static obsario.Model.CardTransactionPaymentDetail MapToCardTransactionPaymentDetail(obsario.Model.CardTransactionPaymentDetail source)
    {
        // The original and the converted amount and currency pairs are copied side by side without
        // any conversion. The copy holds exactly the figures the source held.
        return new obsario.Model.CardTransactionPaymentDetail { UniqueId = source.UniqueId == null ? null : source.UniqueId, ValueDate = source.ValueDate, OriginalAmount = source.OriginalAmount, OriginalCurrencyId = source.OriginalCurrencyId, Amount = source.Amount, CurrencyId = source.CurrencyId, MerchantInfo = source.MerchantInfo == null ? null : source.MerchantInfo, PaymentMethodId = source.PaymentMethodId, PaymentMethodName = source.PaymentMethodName == null ? null : source.PaymentMethodName, OriginalSigle = source.OriginalSigle == null ? null : source.OriginalSigle };
    }
}
