/*
 * Builds new expense-related objects from existing ones for the mobile view models. For
 * ExpenseItem it overwrites an instance the caller already holds; the other methods return a fresh
 * instance. Each public entry point null-checks its argument and then fills the result field by
 * field. Nested objects and collections go to the matching MapTo helpers, which do the same for
 * their own children. A null source collection stays null. A non-null one becomes a new List of
 * the same length and order, with null elements kept as null. The methods shown keep no state of
 * their own, so the order of calls does not matter.
 */
using System;
using System.Collections.Generic;
using obsario.Model;
using obsario.Model.Models;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Report;

namespace obsario.Mobile.Core.ViewModels.Mapping;

public static partial class CoreMapper
{
	/// <summary>
	/// Overwrites the listed properties of an existing target with the source's values instead of
	/// creating a new item, so any reference the caller already holds to target sees the new
	/// values. A property of target that is not named below keeps what it held before.
	/// </summary>
	public static void MapToExpenseItem(ExpenseItem source, ExpenseItem target)
	{
		// A null on either side makes the call a silent no-op. Target is left unchanged and
		// nothing signals that the copy was skipped, so a caller that needs to know must check
		// beforehand.
		if (source == null || target == null)
		{
			return;
		}
		// ExpenseBase is rebuilt through MapToExpenseDisplayModel rather than assigned, so target
		// gets an ExpenseDisplayModel instance of its own. The null test is required here because
		// that helper reads its argument without checking it. A null source.ExpenseBase therefore
		// sets target.ExpenseBase to null.
		target.ExpenseBase = ((source.ExpenseBase == null) ? null : MapToExpenseDisplayModel(source.ExpenseBase));
		target.ID = source.ID;
		target.UniqueID = source.UniqueID;
		target.Date = source.Date;
		target.Amount = source.Amount;
		target.ReimbursableAmount = source.ReimbursableAmount;
		target.Line1 = source.Line1;
		target.IsIncomplete = source.IsIncomplete;
		target.IconGlyph = source.IconGlyph;
		target.IconBgColor = source.IconBgColor;
		target.IconTextColor = source.IconTextColor;
		target.CategoryID = source.CategoryID;
		target.IsComment = source.IsComment;
		target.IsReceipt = source.IsReceipt;
		target.IsAlert = source.IsAlert;
		target.IsBlocking = source.IsBlocking;
		target.IsNonRemboursable = source.IsNonRemboursable;
		target.IsOBSARIOCardPayment = source.IsOBSARIOCardPayment;
		target.IsRefacturable = source.IsRefacturable;
		target.ChildsCount = source.ChildsCount;
		target.IsPlafondRaised = source.IsPlafondRaised;
		target.Reference = source.Reference;
		target.ReceiptColor = source.ReceiptColor;
		target.AmountColor = source.AmountColor;
		target.DateColor = source.DateColor;
		target.IsClone = source.IsClone;
		target.IsInvalidTaxe = source.IsInvalidTaxe;
		target.IsRejected = source.IsRejected;
		target.PreApprouvedByExpense = source.PreApprouvedByExpense;
		target.IsPreApprouvedByExpense = source.IsPreApprouvedByExpense;
		target.ExpenseReportTypeID = source.ExpenseReportTypeID;
		target.HasAssociatedTransaction = source.HasAssociatedTransaction;
		target.IsSplittedExpense = source.IsSplittedExpense;
		target.OnActions = source.OnActions;
		target.ShowPerDiemLabel = source.ShowPerDiemLabel;
		target.PerDiemLabel = source.PerDiemLabel;
		target.IsExpensePerDiemManyDays = source.IsExpensePerDiemManyDays;
		target.ExpensePerDiemID = source.ExpensePerDiemID;
		target.PerDiemLabelColor = source.PerDiemLabelColor;
		target.IsSamePerDiemDate = source.IsSamePerDiemDate;
		target.IsDistanceAlert = source.IsDistanceAlert;
		target.AlertAiDocuments = source.AlertAiDocuments;
		target.IsDetail = source.IsDetail;
		target.IsVehicleStatusAlert = source.IsVehicleStatusAlert;
	}

	/// <summary>
	/// Converts an ExpenseModel into a CreateExpenseTemplate, returning null for a null source.
	/// Most fields are copied as they stand. The exceptions are the numeric fields held as text on
	/// the model, which are parsed, and the taxes, axis values and receipts, which are rebuilt as
	/// new lists.
	/// </summary>
	public static CreateExpenseTemplate MapToCreateExpenseTemplate(ExpenseModel source)
	{
		if (source == null)
		{
			return null;
		}
		// FuelVolume, FuelMileage and AxeVehiculeMileage go through decimal.Parse, and HotelNights
		// goes through int.Parse, both with the current culture and default number styles. Null
		// passes through as null, but any non-null text must parse. An empty string, "abc" or a
		// value too large for the type throws FormatException or OverflowException, and no
		// template is returned. For example, HotelNights "3" yields 3, while "3.0" throws, because
		// int.Parse accepts no decimal point.
		return new CreateExpenseTemplate
		{
			AmountTTC = source.AmountTTC,
			ExpenseDate = source.ExpenseDate,
			DeviseID = source.DeviseID,
			Description = source.Description,
			Comment = source.Comment,
			IsRebillable = source.IsRebillable,
			IsReimbursable = source.IsReimbursable,
			AccountingAccount = source.AccountingAccount,
			PlaneFlightNumber = source.PlaneFlightNumber,
			PlaneDeparture = source.PlaneDeparture,
			PlaneArrival = source.PlaneArrival,
			PlaneCompany = source.PlaneCompany,
			FuelVolume = ((source.FuelVolume != null) ? new decimal?(decimal.Parse(source.FuelVolume)) : ((decimal?)null)),
			FuelMileage = ((source.FuelMileage != null) ? new decimal?(decimal.Parse(source.FuelMileage)) : ((decimal?)null)),
			FuelVehiculeID = source.FuelVehiculeID,
			MileageVehiculeID = source.MileageVehiculeID,
			AxeVehiculeID = source.AxeVehiculeID,
			AxeVehiculeMileage = ((source.AxeVehiculeMileage != null) ? new decimal?(decimal.Parse(source.AxeVehiculeMileage)) : ((decimal?)null)),
			HotelNights = ((source.HotelNights != null) ? new int?(int.Parse(source.HotelNights)) : ((int?)null)),
			RentalCarBrand = source.RentalCarBrand,
			RentalCarModel = source.RentalCarModel,
			RentalCarCompany = source.RentalCarCompany,
			TrainNumber = source.TrainNumber,
			TrainDeparture = source.TrainDeparture,
			TrainArrival = source.TrainArrival,
			MileageDistance = source.MileageDistance,
			MileageRateImputed = source.MileageRateImputed,
			MileageIsStartedFromHome = source.MileageIsStartedFromHome,
			MileageIsReturnedToHome = source.MileageIsReturnedToHome,
			TimeQuantity = source.TimeQuantity,
			TimePeriod = source.TimePeriod,
			TimeRate = source.TimeRate,
			MealType = source.MealType,
			ForfeitQty = source.ForfeitQty,
			HotelTaxAmount = source.HotelTaxAmount,
			TipAmount = source.TipAmount,
			PlaneDepartureTime = source.PlaneDepartureTime,
			PlaneArrivalTime = source.PlaneArrivalTime,
			TrainDepartureTime = source.TrainDepartureTime,
			TrainArrivalTime = source.TrainArrivalTime,
			RentalCarDeparture = source.RentalCarDeparture,
			RentalCarArrival = source.RentalCarArrival,
			RentalCarDepartureTime = source.RentalCarDepartureTime,
			RentalCarArrivalTime = source.RentalCarArrivalTime,
			ExpenseTaxes = ((source.ExpenseTaxes != null) ? MapToListOfExpenseTaxeModel(source.ExpenseTaxes) : null),
			ExpensesAxesValeurs = ((source.ExpensesAxesValeurs != null) ? MapToListOfExpensesAxesValeurModel(source.ExpensesAxesValeurs) : null),
			IsAbroadExpense = source.IsAbroadExpense,
			ExpensePreApprovedByExpenseID = source.ExpensePreApprovedByExpenseID,
			IsForeignExpense = source.IsForeignExpense,
			Receipts = ((source.Receipts != null) ? MapToListOfReceiptModel(source.Receipts) : null),
			ExpenseType = source.ExpenseType,
			MealExternalGuests = source.MealExternalGuests,
			MealInternalGuests = source.MealInternalGuests,
			MileageGoogleMapsDistanceCalculated = source.MileageGoogleMapsDistanceCalculated,
			HotelCheckInDate = source.HotelCheckInDate
		};
	}

	/// <summary>
	/// Returns a new NavigationParameter carrying the same seven values, or null for a null source.
	/// ExpensePerDiemIDs is assigned as it stands rather than passed through a list helper, unlike
	/// the collections handled by the other mappers.
	/// </summary>
	public static DailyAllowanceExpenseEditViewModel.NavigationParameter MapToNavigationParameter(DailyAllowanceExpenseEditViewModel.NavigationParameter source)
	{
		if (source == null)
		{
			return null;
		}
		return new DailyAllowanceExpenseEditViewModel.NavigationParameter
		{
			messageId = source.messageId,
			CategoryID = source.CategoryID,
			ReportID = source.ReportID,
			ReportUniqueID = source.ReportUniqueID,
			ExpensePerDiemIDs = source.ExpensePerDiemIDs,
			ExpensePerDiemsCacheKey = source.ExpensePerDiemsCacheKey,
			PerDiemTypeCacheKey = source.PerDiemTypeCacheKey
		};
	}

	/// <summary>
	/// Builds a new ExpenseDisplayModel from source field by field. Unlike the other single-object
	/// mappers here, it has no null check and throws NullReferenceException on a null source.
	/// Callers must therefore test for null first, as MapToExpenseItem does.
	/// </summary>
	private static ExpenseDisplayModel MapToExpenseDisplayModel(ExpenseDisplayModel source)
	{
		// Members are handled in three ways. Members assigned plainly take the source value as is.
		// Members written as "(x == null) ? null : x" also end up with exactly the source value,
		// null included. Lists and nested models such as Alerts, Limits, Taxes, Childs, AxeValues,
		// Vehicle, ExpenseModel and BudgetTransaction go to their MapTo helper only when non-null.
		// A null therefore stays null instead of becoming an empty list or an empty object.
		return new ExpenseDisplayModel
		{
			ID = source.ID,
			UniqueID = source.UniqueID,
			Date = source.Date,
			CreationDate = source.CreationDate,
			CreationUserID = source.CreationUserID,
			Line1 = source.Line1,
			Line2 = source.Line2,
			AmountTTC = source.AmountTTC,
			AmountHT = source.AmountHT,
			AmountTaxe = source.AmountTaxe,
			Currency = source.Currency,
			CurrencyCode = source.CurrencyCode,
			UserConvertionRate = source.UserConvertionRate,
			CompanyConvertionRate = source.CompanyConvertionRate,
			AffectedUserID = source.AffectedUserID,
			UserAmount = source.UserAmount,
			UserAmountHT = source.UserAmountHT,
			UserAmountTaxe = source.UserAmountTaxe,
			UserCurrency = source.UserCurrency,
			UserTipAmount = source.UserTipAmount,
			UserHotelTaxAmount = source.UserHotelTaxAmount,
			IsReimbursable = source.IsReimbursable,
			IsRebillable = source.IsRebillable,
			AmountReimbursed = source.AmountReimbursed,
			AmountReimbursedCalculated = source.AmountReimbursedCalculated,
			ReportName = source.ReportName,
			ReportID = source.ReportID,
			ReportTypeID = source.ReportTypeID,
			Alerts = ((source.Alerts != null) ? MapToListOfString(source.Alerts) : null),
			Limits = ((source.Limits != null) ? MapToListOfString(source.Limits) : null),
			BlockingOccurences = ((source.BlockingOccurences != null) ? MapToListOfString(source.BlockingOccurences) : null),
			Comment = ((source.Comment == null) ? null : source.Comment),
			Reference = ((source.Reference == null) ? null : source.Reference),
			Description = ((source.Description == null) ? null : source.Description),
			ReceiptCount = source.ReceiptCount,
			FirstReceiptID = ((source.FirstReceiptID == null) ? null : source.FirstReceiptID),
			FirstReceiptType = ((source.FirstReceiptType == null) ? null : source.FirstReceiptType),
			FirstReceiptFileName = ((source.FirstReceiptFileName == null) ? null : source.FirstReceiptFileName),
			IsProPayment = source.IsProPayment,
			IsOBSARIOCardPayment = source.IsOBSARIOCardPayment,
			IsIncomplete = source.IsIncomplete,
			Childs = ((source.Childs != null) ? MapToListOfExpenseDisplayModel(source.Childs) : null),
			Taxes = ((source.Taxes != null) ? MapToListOfExpenseTaxeModel(source.Taxes) : null),
			CategoryID = source.CategoryID,
			PlafondRaisingUser = ((source.PlafondRaisingUser == null) ? null : source.PlafondRaisingUser),
			PlafondRaisedDate = source.PlafondRaisedDate,
			IconGlyph = ((source.IconGlyph == null) ? null : source.IconGlyph),
			IconBgColor = ((source.IconBgColor == null) ? null : source.IconBgColor),
			IconTextColor = ((source.IconTextColor == null) ? null : source.IconTextColor),
			Type = ((source.Type == null) ? null : source.Type),
			MileageVehiculeID = source.MileageVehiculeID,
			AxeVehiculeID = source.AxeVehiculeID,
			FuelVehiculeID = source.FuelVehiculeID,
			MileageDistance = source.MileageDistance,
			MileageDistanceDeducted = source.MileageDistanceDeducted,
			MileageIsReturnedToHome = source.MileageIsReturnedToHome,
			MileageIsStartedFromHome = source.MileageIsStartedFromHome,
			MileageRateImputed = source.MileageRateImputed,
			AccountingAccount = ((source.AccountingAccount == null) ? null : source.AccountingAccount),
			IsDebitingCompany = source.IsDebitingCompany,
			CategoryName = ((source.CategoryName == null) ? null : source.CategoryName),
			CategoryType = ((source.CategoryType == null) ? null : source.CategoryType),
			UnknownTaxeRate = source.UnknownTaxeRate,
			InvalidTaxeAmountDelta = source.InvalidTaxeAmountDelta,
			CalculatedAmountFromTaxes = source.CalculatedAmountFromTaxes,
			HotelCheckInDate = ((source.HotelCheckInDate == null) ? null : source.HotelCheckInDate),
			HotelNights = source.HotelNights,
			HotelTaxAmount = source.HotelTaxAmount,
			TipAmount = source.TipAmount,
			ReceiptProbatingDone = source.ReceiptProbatingDone,
			ReceiptProbatingNotAvailable = source.ReceiptProbatingNotAvailable,
			AlertCloneExpenseID = source.AlertCloneExpenseID,
			AlertPerDiemMealExpenseID = source.AlertPerDiemMealExpenseID,
			AlertDayOff = ((source.AlertDayOff == null) ? null : source.AlertDayOff),
			CompanyAmount = source.CompanyAmount,
			CompanyAmountHT = source.CompanyAmountHT,
			CompanyAmountTaxe = source.CompanyAmountTaxe,
			CompanyCurrency = ((source.CompanyCurrency == null) ? null : source.CompanyCurrency),
			CompanyCurrencyCode = ((source.CompanyCurrencyCode == null) ? null : source.CompanyCurrencyCode),
			CompanyMileageRebillablePriceMethod = ((source.CompanyMileageRebillablePriceMethod == null) ? null : source.CompanyMileageRebillablePriceMethod),
			CompanyMileageRebillableDefaultPrice = source.CompanyMileageRebillableDefaultPrice,
			MileageRebillablePrice = source.MileageRebillablePrice,
			MileageIsVehiculePro = source.MileageIsVehiculePro,
			ExpensePerDiemID = source.ExpensePerDiemID,
			ExpensePerDiemExpenseID = source.ExpensePerDiemExpenseID,
			PerDiemLabel = ((source.PerDiemLabel == null) ? null : source.PerDiemLabel),
			IsExpensePerDiemManyDays = source.IsExpensePerDiemManyDays,
			AxeValues = ((source.AxeValues != null) ? MapToListOfAxeValeurAxeModel(source.AxeValues) : null),
			ConfidenceIndex = source.ConfidenceIndex,
			Vehicle = ((source.Vehicle != null) ? MapToVehiculeModel(source.Vehicle) : null),
			MileageGoogleMapsDistanceCalculated = source.MileageGoogleMapsDistanceCalculated,
			MileageGoogleMapsDistanceDiff = source.MileageGoogleMapsDistanceDiff,
			DistanceUnit = ((source.DistanceUnit == null) ? null : source.DistanceUnit),
			FuelAverageConsumptionSinceLastRefill = source.FuelAverageConsumptionSinceLastRefill,
			MileageDistanceSinceLastRefill = source.MileageDistanceSinceLastRefill,
			FuelMileage = ((source.FuelMileage == null) ? null : source.FuelMileage),
			FuelVolume = ((source.FuelVolume == null) ? null : source.FuelVolume),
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
			AlertVehicleStatus = ((source.AlertVehicleStatus == null) ? null : source.AlertVehicleStatus),
			InternalGuests = ((source.InternalGuests != null) ? MapToListOfString(source.InternalGuests) : null),
			ExternalGuests = ((source.ExternalGuests != null) ? MapToListOfString(source.ExternalGuests) : null),
			MealType = source.MealType,
			PlaneArrival = ((source.PlaneArrival == null) ? null : source.PlaneArrival),
			PlaneArrivalTime = ((source.PlaneArrivalTime == null) ? null : source.PlaneArrivalTime),
			PlaneCompany = ((source.PlaneCompany == null) ? null : source.PlaneCompany),
			PlaneDeparture = ((source.PlaneDeparture == null) ? null : source.PlaneDeparture),
			PlaneDepartureTime = ((source.PlaneDepartureTime == null) ? null : source.PlaneDepartureTime),
			PlaneFlightNumber = ((source.PlaneFlightNumber == null) ? null : source.PlaneFlightNumber),
			RentalCarArrival = ((source.RentalCarArrival == null) ? null : source.RentalCarArrival),
			RentalCarArrivalTime = ((source.RentalCarArrivalTime == null) ? null : source.RentalCarArrivalTime),
			RentalCarBrand = ((source.RentalCarBrand == null) ? null : source.RentalCarBrand),
			RentalCarCompany = ((source.RentalCarCompany == null) ? null : source.RentalCarCompany),
			RentalCarDeparture = ((source.RentalCarDeparture == null) ? null : source.RentalCarDeparture),
			RentalCarDepartureTime = ((source.RentalCarDepartureTime == null) ? null : source.RentalCarDepartureTime),
			RentalCarModel = ((source.RentalCarModel == null) ? null : source.RentalCarModel),
			TrainArrival = ((source.TrainArrival == null) ? null : source.TrainArrival),
			TrainArrivalTime = ((source.TrainArrivalTime == null) ? null : source.TrainArrivalTime),
			TrainDeparture = ((source.TrainDeparture == null) ? null : source.TrainDeparture),
			TrainDepartureTime = ((source.TrainDepartureTime == null) ? null : source.TrainDepartureTime),
			TrainNumber = ((source.TrainNumber == null) ? null : source.TrainNumber),
			TimeQuantity = source.TimeQuantity,
			TimePeriod = ((source.TimePeriod == null) ? null : source.TimePeriod),
			TimeRate = source.TimeRate,
			ExpenseModel = ((source.ExpenseModel != null) ? MapToExpenseModel(source.ExpenseModel) : null),
			BudgetTransaction = ((source.BudgetTransaction != null) ? MapToBudgetTransactionModel(source.BudgetTransaction) : null),
			RejectComment = ((source.RejectComment == null) ? null : source.RejectComment),
			RejectDate = source.RejectDate,
			HasAssociatedTransaction = source.HasAssociatedTransaction,
			IsSplittedExpense = source.IsSplittedExpense
		};
	}

	/// <summary>
	/// Returns a new ExpenseTaxeModel with the five tax fields copied, or null for a null source.
	/// That null result is what lets the tax list keep null elements in place.
	/// </summary>
	private static ExpenseTaxeModel MapToExpenseTaxeModel(ExpenseTaxeModel source)
	{
		if (source == null)
		{
			return null;
		}
		return new ExpenseTaxeModel
		{
			Amount = source.Amount,
			AmountTTC = source.AmountTTC,
			ExpenseID = source.ExpenseID,
			ID = source.ID,
			Rate = source.Rate
		};
	}

	/// <summary>
	/// Maps each tax, in source order, into a new list with the same count. The source must be
	/// non-null because source.Count is read before anything else, so callers check it first. A
	/// null element maps to null; a source of [t1, null, t2] gives a three-element list with null
	/// at index 1.
	/// </summary>
	private static List<ExpenseTaxeModel> MapToListOfExpenseTaxeModel(IReadOnlyCollection<ExpenseTaxeModel> source)
	{
		// Sizing the list with source.Count up front matches the number of items the loop adds and
		// avoids regrowing the backing array.
		List<ExpenseTaxeModel> list = new List<ExpenseTaxeModel>(source.Count);
		foreach (ExpenseTaxeModel item in source)
		{
			list.Add(MapToExpenseTaxeModel(item));
		}
		return list;
	}

	/// <summary>
	/// Copies one axis-value link, or returns null for a null source. Value and ExtraLabel pass
	/// through unchanged, null included. AxeModel is rebuilt by MapToAxeModel only when present.
	/// </summary>
	private static ExpensesAxesValeurModel MapToExpensesAxesValeurModel(ExpensesAxesValeurModel source)
	{
		if (source == null)
		{
			return null;
		}
		return new ExpensesAxesValeurModel
		{
			AxeID = source.AxeID,
			AxeValeurID = source.AxeValeurID,
			ExpenseID = source.ExpenseID,
			ID = source.ID,
			Value = ((source.Value == null) ? null : source.Value),
			ExtraLabel = ((source.ExtraLabel == null) ? null : source.ExtraLabel),
			AxeModel = ((source.AxeModel != null) ? MapToAxeModel(source.AxeModel) : null)
		};
	}

	/// <summary>
	/// Follows the same pattern as the tax list. A non-null source is required, order and count are
	/// preserved, and null elements come back as null from MapToExpensesAxesValeurModel.
	/// </summary>
	private static List<ExpensesAxesValeurModel> MapToListOfExpensesAxesValeurModel(IReadOnlyCollection<ExpensesAxesValeurModel> source)
	{
		List<ExpensesAxesValeurModel> list = new List<ExpensesAxesValeurModel>(source.Count);
		foreach (ExpensesAxesValeurModel item in source)
		{
			list.Add(MapToExpensesAxesValeurModel(item));
		}
		return list;
	}

	/// <summary>
	/// Copies a receipt, or returns null for a null source. Size and Document_ID are taken as they
	/// are. Document is rebuilt through MapToDocumentModel only when set, so a receipt without a
	/// document keeps a null Document.
	/// </summary>
	private static ReceiptModel MapToReceiptModel(ReceiptModel source)
	{
		if (source == null)
		{
			return null;
		}
		return new ReceiptModel
		{
			ExpenseID = source.ExpenseID,
			ID = source.ID,
			Size = ((source.Size == null) ? null : source.Size),
			Document = ((source.Document != null) ? MapToDocumentModel(source.Document) : null),
			Document_ID = ((source.Document_ID == null) ? null : source.Document_ID)
		};
	}

	/// <summary>
	/// Builds the receipt list for MapToCreateExpenseTemplate under the same rules as the other
	/// list helpers: a non-null source, the same order and count, and null elements kept as null.
	/// </summary>
	private static List<ReceiptModel> MapToListOfReceiptModel(IReadOnlyCollection<ReceiptModel> source)
	{
		List<ReceiptModel> list = new List<ReceiptModel>(source.Count);
		foreach (ReceiptModel item in source)
		{
			list.Add(MapToReceiptModel(item));
		}
		return list;
	}

	/// <summary>
	/// Copies strings into a new list of the same length and order. Strings are immutable in .NET,
	/// so sharing the same string instances between the two lists is harmless. It serves Alerts,
	/// Limits, BlockingOccurences and the two guest lists, each only when that list is non-null.
	/// </summary>
	private static List<string> MapToListOfString(IReadOnlyCollection<string> source)
	{
		List<string> list = new List<string>(source.Count);
		foreach (string item in source)
		{
			// A null entry is added as null rather than skipped, so the result's count always
			// matches the source's. For example, ["a", null] gives ["a", null].
			list.Add((item == null) ? null : item);
		}
		return list;
	}
}
