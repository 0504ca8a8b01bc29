/*
 * Builds fresh instances of the same model types from existing ones, covering expenses, expense
 * reports, budget transactions, axes, documents, grantings, analytic groups, vehicle documents and
 * vehicle statuses. Scalar properties are assigned straight across, and nested objects and
 * collections are handed to companion MapTo* helpers, some of them defined alongside these. A
 * typical path enters at MapToExpenseModel, goes down into the expense's report through
 * MapToExpenseReportModel and into its budget transaction, while document mapping is reached
 * through vehicle documents. The grantings, analytic group, vehicle document and vehicle status
 * mappers return null for null input, so their list mappers carry null elements through, whereas
 * the other single-object mappers read from source at once and need callers to check for null
 * first. None of the methods read or write any field, so each call depends only on its argument.
 */
using System.Collections.Generic;
using obsario.Model;
using obsario.Model.Enum;
namespace obsario.Mobile.Core.ViewModels.Mapping
{
    public static partial class CoreMapper
    {
        /// <summary>
        /// Returns a new ExpenseModel filled property by property from source. Source must not be
        /// null, because the first assignment reads it and would throw a NullReferenceException.
        /// Every nested object or collection is null-checked before its helper is called, so the
        /// helpers receive only non-null input, and a null in the source stays null in the result.
        /// </summary>
        private static ExpenseModel MapToExpenseModel(ExpenseModel source)
        {
            // Any ExpenseModel property that is not assigned below keeps whatever value the
            // parameterless constructor gives it, so a property added to the model must also be
            // added here or the mapped copy will silently lose it.
            var result = new ExpenseModel();
            // The conditional produces the same value as a plain assignment: null stays null, and
            // anything else is carried over unchanged. Where the property is a reference type,
            // source and result therefore point to the same object afterwards, and a change made
            // through one is visible through the other.
            result.AccountingAccount = source.AccountingAccount == null ? null : source.AccountingAccount;
            result.AccountingAllocationMaxDeductibleAmount = source.AccountingAllocationMaxDeductibleAmount;
            result.AccountingAllocationRuleId = source.AccountingAllocationRuleId;
            result.AffectedUserID = source.AffectedUserID;
            result.AlertCloneExpenseID = source.AlertCloneExpenseID;
            result.AlertDayOff = source.AlertDayOff == null ? null : source.AlertDayOff;
            result.AlertDistance = source.AlertDistance;
            result.AlertPerDiemMealExpenseID = source.AlertPerDiemMealExpenseID;
            result.AlertVat = source.AlertVat;
            result.AlertVehicleStatus = source.AlertVehicleStatus == null ? null : source.AlertVehicleStatus;
            // Calculated and effective reimbursable amounts, AmountTTC and the conversion rates
            // below are copied as stored. Nothing is recomputed or rounded here, so the result
            // matches the source even if its figures are out of step with each other.
            result.AmountReimbursableCalculated = source.AmountReimbursableCalculated;
            result.AmountReimbursableEffective = source.AmountReimbursableEffective;
            result.AmountTTC = source.AmountTTC;
            result.AppliedRate = source.AppliedRate == null ? null : source.AppliedRate;
            result.AutoCreated = source.AutoCreated;
            result.AxeVehiculeID = source.AxeVehiculeID;
            result.AxeVehiculeMileage = source.AxeVehiculeMileage == null ? null : source.AxeVehiculeMileage;
            result.CheckDate = source.CheckDate;
            result.CheckUserID = source.CheckUserID;
            result.ChosenPlace = source.ChosenPlace == null ? null : source.ChosenPlace;
            result.Comment = source.Comment == null ? null : source.Comment;
            result.CompanyConvRateCalculated = source.CompanyConvRateCalculated;
            result.CreatedFromExpenseID = source.CreatedFromExpenseID;
            result.CreationDate = source.CreationDate;
            result.CreationUserID = source.CreationUserID;
            result.DeductionAmountApplied = source.DeductionAmountApplied;
            result.Deleted = source.Deleted;
            result.Description = source.Description == null ? null : source.Description;
            result.DetailExpenseReportID = source.DetailExpenseReportID;
            result.DeviseID = source.DeviseID;
            result.ExpenseCategoryID = source.ExpenseCategoryID;
            result.ExpenseDate = source.ExpenseDate;
            result.ExpensePreApprovedByExpenseID = source.ExpensePreApprovedByExpenseID;
            result.ExpenseReportID = source.ExpenseReportID;
            result.ExpenseReportTypeID = source.ExpenseReportTypeID;
            result.ExpenseType = source.ExpenseType == null ? null : source.ExpenseType;
            result.ForfeitQty = source.ForfeitQty;
            result.FuelAverageConsumptionSinceLastRefill = source.FuelAverageConsumptionSinceLastRefill;
            result.FuelMileage = source.FuelMileage == null ? null : source.FuelMileage;
            result.FuelVehiculeID = source.FuelVehiculeID;
            result.FuelVolume = source.FuelVolume == null ? null : source.FuelVolume;
            result.HotelCheckInDate = source.HotelCheckInDate == null ? null : source.HotelCheckInDate;
            result.HotelNights = source.HotelNights == null ? null : source.HotelNights;
            result.HotelTaxAmount = source.HotelTaxAmount == null ? null : source.HotelTaxAmount;
            // ID here and UniqueID further down are copied, so the result identifies the same
            // expense as its source rather than a new one.
            result.ID = source.ID;
            result.ImputCompanyDeviseConvRate = source.ImputCompanyDeviseConvRate;
            result.ImputCompanyDeviseID = source.ImputCompanyDeviseID;
            result.InternalMailConversationStatus = source.InternalMailConversationStatus == null ? null : source.InternalMailConversationStatus;
            result.IsAbroadExpense = source.IsAbroadExpense;
            result.IsExceedingOrToReimburse = source.IsExceedingOrToReimburse;
            result.IsForeignExpense = source.IsForeignExpense;
            result.IsIncomplete = source.IsIncomplete;
            result.IsRebillable = source.IsRebillable;
            result.IsReimbursable = source.IsReimbursable;
            result.LastModificationDate = source.LastModificationDate;
            result.MealExternalGuests = source.MealExternalGuests == null ? null : source.MealExternalGuests;
            result.MealInternalGuests = source.MealInternalGuests == null ? null : source.MealInternalGuests;
            result.MealType = source.MealType;
            result.MileageDistance = source.MileageDistance;
            result.MileageDistanceDeducted = source.MileageDistanceDeducted;
            result.MileageDistanceSinceLastRefill = source.MileageDistanceSinceLastRefill;
            result.MileageGoogleMapsDistanceCalculated = source.MileageGoogleMapsDistanceCalculated;
            result.MileageIsReturnedToHome = source.MileageIsReturnedToHome;
            result.MileageIsStartedFromHome = source.MileageIsStartedFromHome;
            result.MileageRateImputed = source.MileageRateImputed;
            result.MileageVehiculeID = source.MileageVehiculeID;
            // OCR-derived values are copied next to the user-entered values they correspond to,
            // such as OcrAmountTTC beside AmountTTC. They are kept separate and neither overwrites
            // the other.
            result.OcrAmountRead = source.OcrAmountRead;
            result.OcrAmountTTC = source.OcrAmountTTC;
            result.OcrBic = source.OcrBic == null ? null : source.OcrBic;
            result.OcrCodeActivite = source.OcrCodeActivite == null ? null : source.OcrCodeActivite;
            result.OcrCurrency = source.OcrCurrency == null ? null : source.OcrCurrency;
            result.OcrDate = source.OcrDate;
            result.OcrDescription = source.OcrDescription == null ? null : source.OcrDescription;
            result.OcrDueDate = source.OcrDueDate;
            result.OcrExpenseCategories = source.OcrExpenseCategories == null ? null : source.OcrExpenseCategories;
            result.OcrExpenseTime = source.OcrExpenseTime;
            result.OcrFuelType = source.OcrFuelType == null ? null : source.OcrFuelType;
            result.OcrFuelVolume = source.OcrFuelVolume;
            result.OcrHotelNights = source.OcrHotelNights;
            result.OcrHotelTaxAmount = source.OcrHotelTaxAmount;
            result.OcrIban = source.OcrIban == null ? null : source.OcrIban;
            result.OcrInvoiceNumber = source.OcrInvoiceNumber == null ? null : source.OcrInvoiceNumber;
            result.OcrOrderNumber = source.OcrOrderNumber == null ? null : source.OcrOrderNumber;
            result.OcrPaymentMethodType = source.OcrPaymentMethodType == null ? null : source.OcrPaymentMethodType;
            result.OcrPurchaseOrderNumber = source.OcrPurchaseOrderNumber == null ? null : source.OcrPurchaseOrderNumber;
            result.OcrQuotationNumber = source.OcrQuotationNumber == null ? null : source.OcrQuotationNumber;
            result.OcrSiren = source.OcrSiren == null ? null : source.OcrSiren;
            result.OcrSiret = source.OcrSiret == null ? null : source.OcrSiret;
            result.OcrTaxes = source.OcrTaxes == null ? null : source.OcrTaxes;
            result.OcrTipAmount = source.OcrTipAmount;
            result.OcrTvaIntra = source.OcrTvaIntra == null ? null : source.OcrTvaIntra;
            result.OcrTypeCategSuggere = source.OcrTypeCategSuggere == null ? null : source.OcrTypeCategSuggere;
            result.ParentExpenseID = source.ParentExpenseID;
            result.PlafondIsRaised = source.PlafondIsRaised;
            result.PlafondRaisedDate = source.PlafondRaisedDate;
            result.PlafondRaisingUserID = source.PlafondRaisingUserID;
            result.PlaneArrival = source.PlaneArrival == null ? null : source.PlaneArrival;
            result.PlaneArrivalTime = source.PlaneArrivalTime == null ? null : source.PlaneArrivalTime;
            result.PlaneCompany = source.PlaneCompany == null ? null : source.PlaneCompany;
            result.PlaneDeparture = source.PlaneDeparture == null ? null : source.PlaneDeparture;
            result.PlaneDepartureTime = source.PlaneDepartureTime == null ? null : source.PlaneDepartureTime;
            result.PlaneFlightNumber = source.PlaneFlightNumber == null ? null : source.PlaneFlightNumber;
            result.PredictiveVerificationConfidenceIndex = source.PredictiveVerificationConfidenceIndex;
            result.Reference = source.Reference == null ? null : source.Reference;
            result.RentalCarArrival = source.RentalCarArrival == null ? null : source.RentalCarArrival;
            result.RentalCarArrivalTime = source.RentalCarArrivalTime == null ? null : source.RentalCarArrivalTime;
            result.RentalCarBrand = source.RentalCarBrand == null ? null : source.RentalCarBrand;
            result.RentalCarCompany = source.RentalCarCompany == null ? null : source.RentalCarCompany;
            result.RentalCarDeparture = source.RentalCarDeparture == null ? null : source.RentalCarDeparture;
            result.RentalCarDepartureTime = source.RentalCarDepartureTime == null ? null : source.RentalCarDepartureTime;
            result.RentalCarModel = source.RentalCarModel == null ? null : source.RentalCarModel;
            result.RentalCarVehiculeTypeID = source.RentalCarVehiculeTypeID;
            result.TimePeriod = source.TimePeriod == null ? null : source.TimePeriod;
            result.TimeQuantity = source.TimeQuantity;
            result.TimeRate = source.TimeRate;
            result.TipAmount = source.TipAmount == null ? null : source.TipAmount;
            result.TrainArrival = source.TrainArrival == null ? null : source.TrainArrival;
            result.TrainArrivalTime = source.TrainArrivalTime == null ? null : source.TrainArrivalTime;
            result.TrainDeparture = source.TrainDeparture == null ? null : source.TrainDeparture;
            result.TrainDepartureTime = source.TrainDepartureTime == null ? null : source.TrainDepartureTime;
            result.TrainNumber = source.TrainNumber == null ? null : source.TrainNumber;
            result.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            result.UserConvRateCalculated = source.UserConvRateCalculated;
            result.UserDeviseConvRate = source.UserDeviseConvRate;
            result.UserDeviseID = source.UserDeviseID;
            result.VisitedPlace = source.VisitedPlace == null ? null : source.VisitedPlace;
            // The nested collections that follow all use the same guard. A null collection stays
            // null, and a non-null one, even if it is empty, is passed to its list helper. For the
            // list helpers defined alongside, an empty input gives an empty list, so null and
            // empty remain distinguishable after mapping.
            if (source.ExpenseTaxes != null)
            {
                result.ExpenseTaxes = MapToListOfExpenseTaxeModel(source.ExpenseTaxes);
            }
            else
            {
                // Setting null explicitly overrides any default the ExpenseModel constructor might
                // place in the property, so the result mirrors the source's null and does not keep
                // a constructor-made value.
                result.ExpenseTaxes = null;
            }

            // This guard is required because MapToExpenseReportModel reads from its argument
            // without checking it for null.
            if (source.Report != null)
            {
                result.Report = MapToExpenseReportModel(source.Report);
            }
            else
            {
                result.Report = null;
            }

            // Child expenses are ExpenseModel instances themselves, and they go through the list
            // helper, not through this method directly.
            if (source.Childs != null)
            {
                result.Childs = MapToListOfExpenseModel(source.Childs);
            }
            else
            {
                result.Childs = null;
            }

            if (source.ExpensesAxesValeurs != null)
            {
                result.ExpensesAxesValeurs = MapToListOfExpensesAxesValeurModel(source.ExpensesAxesValeurs);
            }
            else
            {
                result.ExpensesAxesValeurs = null;
            }

            if (source.ExpenseMetadatas != null)
            {
                result.ExpenseMetadatas = MapToListOfExpenseMetadataModel(source.ExpenseMetadatas);
            }
            else
            {
                result.ExpenseMetadatas = null;
            }

            if (source.Messages != null)
            {
                result.Messages = MapToListOfExpenseValidationMessageModel(source.Messages);
            }
            else
            {
                result.Messages = null;
            }

            if (source.Receipts != null)
            {
                result.Receipts = MapToListOfReceiptModel(source.Receipts);
            }
            else
            {
                result.Receipts = null;
            }

            if (source.ExpensePerDiemVariableAmounts != null)
            {
                result.ExpensePerDiemVariableAmounts = MapToListOfExpensePerDiemVariableAmountModel(source.ExpensePerDiemVariableAmounts);
            }
            else
            {
                result.ExpensePerDiemVariableAmounts = null;
            }

            // The nested per-diem expense object and ExpensePerDiemExpenseID are copied
            // independently. Nothing here checks that the ID matches the object's own identity.
            if (source.ExpensePerDiemExpense != null)
            {
                result.ExpensePerDiemExpense = MapToExpensePerDiemExpenseModel(source.ExpensePerDiemExpense);
            }
            else
            {
                result.ExpensePerDiemExpense = null;
            }

            result.ExpensePerDiemType = source.ExpensePerDiemType == null ? null : source.ExpensePerDiemType;
            result.ExpensePendingID = source.ExpensePendingID;
            result.ExpensePerDiemExpenseID = source.ExpensePerDiemExpenseID;
            result.IsExpensePerDiemManyDays = source.IsExpensePerDiemManyDays;
            if (source.Vehicle != null)
            {
                result.Vehicle = MapToVehiculeModel(source.Vehicle);
            }
            else
            {
                result.Vehicle = null;
            }

            // The pre-approving expense is mapped with the mission-order helper, while
            // ExpensePreApprovedByExpenseID was copied earlier as a separate value. The two are
            // not reconciled.
            if (source.ExpensePreApprovedByExpense != null)
            {
                result.ExpensePreApprovedByExpense = MapToExpenseMissionOrderModel(source.ExpensePreApprovedByExpense);
            }
            else
            {
                result.ExpensePreApprovedByExpense = null;
            }

            result.CheckUserName = source.CheckUserName == null ? null : source.CheckUserName;
            if (source.ConversationsSummary != null)
            {
                result.ConversationsSummary = MapToInternalMailConversationsSummaryModel(source.ConversationsSummary);
            }
            else
            {
                result.ConversationsSummary = null;
            }

            if (source.ExpenseSplitSlices != null)
            {
                result.ExpenseSplitSlices = MapToListOfExpenseSplitSliceModel(source.ExpenseSplitSlices);
            }
            else
            {
                result.ExpenseSplitSlices = null;
            }

            // This guard is needed because MapToBudgetTransactionModel uses source in its
            // initializer without a null check.
            if (source.BudgetTransaction != null)
            {
                result.BudgetTransaction = MapToBudgetTransactionModel(source.BudgetTransaction);
            }
            else
            {
                result.BudgetTransaction = null;
            }

            if (source.ExpenseCategoryModel != null)
            {
                result.ExpenseCategoryModel = MapToExpenseCategoryModel(source.ExpenseCategoryModel);
            }
            else
            {
                result.ExpenseCategoryModel = null;
            }

            // The card transaction's unique id is copied as a value, and its payment detail goes
            // through MapToCardTransactionPaymentDetail only when present. A result can therefore
            // hold an id with a null detail if the source did.
            result.LinkedCardTransactionUniqueId = source.LinkedCardTransactionUniqueId == null ? null : source.LinkedCardTransactionUniqueId;
            if (source.LinkedCardTransactionPaymentDetail != null)
            {
                result.LinkedCardTransactionPaymentDetail = MapToCardTransactionPaymentDetail(source.LinkedCardTransactionPaymentDetail);
            }
            else
            {
                result.LinkedCardTransactionPaymentDetail = null;
            }

            if (source.AccountingAllocationRule != null)
            {
                result.AccountingAllocationRule = MapToAccountingAllocationRuleModel(source.AccountingAllocationRule);
            }
            else
            {
                result.AccountingAllocationRule = null;
            }

            result.ForceConfidenceIndex = source.ForceConfidenceIndex;
            return result;
        }
        /// <summary>
        /// Returns a new BudgetTransactionModel with ten properties copied from source. It does not
        /// check source for null, so the caller must check first, as MapToExpenseModel does.
        /// </summary>
        private static BudgetTransactionModel MapToBudgetTransactionModel(BudgetTransactionModel source)
        {
            // In the object initializer, the parameterless constructor runs first and then the
            // listed setters run in order.
            return new BudgetTransactionModel
            {
                Amount = source.Amount,
                BudgetID = source.BudgetID,
                CreationDate = source.CreationDate,
                Deleted = source.Deleted,
                ExpenseID = source.ExpenseID,
                ID = source.ID,
                ReimbursableBeforeBudget = source.ReimbursableBeforeBudget,
                UniqueID = source.UniqueID == null ? null : source.UniqueID,
                ExpenseReportID = source.ExpenseReportID,
                UserDeviseConvRate = source.UserDeviseConvRate
            };
        }
        /// <summary>
        /// Returns a new AxeModel copied from source, with the Status and AxeValues collections
        /// delegated to list helpers. Source must not be null, because its properties are read at
        /// once.
        /// </summary>
        private static AxeModel MapToAxeModel(AxeModel source)
        {
            var result = new AxeModel();
            result.AddDuringInput = source.AddDuringInput;
            result.ApplyDefaultAxeValueIfStatusHidden = source.ApplyDefaultAxeValueIfStatusHidden;
            result.CategTypeSpecific = source.CategTypeSpecific == null ? null : source.CategTypeSpecific;
            result.CategTypeSpecificCode = source.CategTypeSpecificCode == null ? null : source.CategTypeSpecificCode;
            result.CompanyID = source.CompanyID;
            result.CreatedByUser = source.CreatedByUser;
            result.DefaultCheckboxValue = source.DefaultCheckboxValue;
            result.Deleted = source.Deleted;
            result.ID = source.ID;
            result.ImpactRebillableRankOrder = source.ImpactRebillableRankOrder;
            result.ParentAxeID = source.ParentAxeID;
            result.RankOrder = source.RankOrder;
            result.SpecificCode = source.SpecificCode == null ? null : source.SpecificCode;
            result.TradCode = source.TradCode == null ? null : source.TradCode;
            result.Type = source.Type == null ? null : source.Type;
            result.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            result.UseCustomApprover = source.UseCustomApprover;
            result.Name = source.Name == null ? null : source.Name;
            // Status and AxeValues are null-guarded like the expense collections, so a null list
            // stays null and a non-null one is passed to its helper.
            if (source.Status != null)
            {
                result.Status = MapToListOfAxeStatusInCategModel(source.Status);
            }
            else
            {
                result.Status = null;
            }

            if (source.AxeValues != null)
            {
                result.AxeValues = MapToListOfAxeValeurModel(source.AxeValues);
            }
            else
            {
                result.AxeValues = null;
            }

            // ValuesCount is copied and not recomputed from AxeValues. For example, a source with
            // ValuesCount 10 and three entries in AxeValues yields a result with ValuesCount 10
            // and three mapped values.
            result.CanModifyParent = source.CanModifyParent;
            result.ValuesCount = source.ValuesCount;
            result.ValuesCountSettingsMode = source.ValuesCountSettingsMode;
            return result;
        }
        /// <summary>
        /// Returns a new DocumentModel copied from source. It does not check source for null, so
        /// MapToVehiculeDocumentModel guards before calling it.
        /// </summary>
        private static DocumentModel MapToDocumentModel(DocumentModel source)
        {
            var result = new DocumentModel();
            result.AIGenerator = source.AIGenerator == null ? null : source.AIGenerator;
            result.Deleted = source.Deleted;
            // Archiving and probating dates, hashes and result data are copied as stored. No hash
            // is recalculated and no file is examined.
            result.ExternalArchivingCheckDate = source.ExternalArchivingCheckDate;
            result.ExternalArchivingLastAttemptDate = source.ExternalArchivingLastAttemptDate;
            result.ExternalArchivingModule = source.ExternalArchivingModule == null ? null : source.ExternalArchivingModule;
            result.ExternalArchivingProbatingHash = source.ExternalArchivingProbatingHash == null ? null : source.ExternalArchivingProbatingHash;
            result.ExternalArchivingProcessDate = source.ExternalArchivingProcessDate;
            result.ExternalArchivingRequestDate = source.ExternalArchivingRequestDate;
            result.ExternalArchivingResultData = source.ExternalArchivingResultData == null ? null : source.ExternalArchivingResultData;
            result.FileExistsOnServer = source.FileExistsOnServer;
            result.Filename = source.Filename == null ? null : source.Filename;
            // ID is compared with null, so here it is a reference or nullable type, unlike the ID
            // of the other models mapped with plain assignment.
            result.ID = source.ID == null ? null : source.ID;
            result.InitialGetDate = source.InitialGetDate;
            result.InitialHash = source.InitialHash == null ? null : source.InitialHash;
            result.IsAIGenerated = source.IsAIGenerated;
            result.JpgToPdfTransformationDate = source.JpgToPdfTransformationDate;
            result.OwnerID = source.OwnerID;
            result.ProbatingAttempt = source.ProbatingAttempt;
            result.ProbatingPdfHash = source.ProbatingPdfHash == null ? null : source.ProbatingPdfHash;
            result.ProbatingProcessDate = source.ProbatingProcessDate;
            result.ProbatingRequestDate = source.ProbatingRequestDate;
            result.RealOwnerID = source.RealOwnerID;
            result.ReferenceType = source.ReferenceType;
            result.Source = source.Source == null ? null : source.Source;
            result.Type = source.Type == null ? null : source.Type;
            result.UploadDate = source.UploadDate;
            result.CreationPlatform = source.CreationPlatform;
            result.IsReceipt = source.IsReceipt;
            result.OriginalFileName = source.OriginalFileName == null ? null : source.OriginalFileName;
            result.MasterType = source.MasterType == null ? null : source.MasterType;
            // Owner and RealOwner are mapped by separate MapToUserModel calls. If both refer to
            // the same source object, the helper runs twice and each property receives that call's
            // result.
            if (source.Owner != null)
            {
                result.Owner = MapToUserModel(source.Owner);
            }
            else
            {
                result.Owner = null;
            }

            if (source.RealOwner != null)
            {
                result.RealOwner = MapToUserModel(source.RealOwner);
            }
            else
            {
                result.RealOwner = null;
            }

            return result;
        }
        /// <summary>
        /// Returns null for a null source, otherwise a new GrantingsModel with seven copied
        /// properties. The null return lets MapToListOfGrantingsModel keep null items in a list.
        /// </summary>
        private static GrantingsModel MapToGrantingsModel(GrantingsModel source)
        {
            if (source == null)
            {
                return null;
            }

            return new GrantingsModel
            {
                EntityID = source.EntityID,
                EntityCode = source.EntityCode == null ? null : source.EntityCode,
                Name = source.Name == null ? null : source.Name,
                Mail = source.Mail == null ? null : source.Mail,
                Path = source.Path == null ? null : source.Path,
                UserCount = source.UserCount,
                Type = source.Type == null ? null : source.Type
            };
        }
        /// <summary>
        /// Maps each granting in order into a new list. A null source throws a
        /// NullReferenceException at source.Count. A null element is kept as null at the same
        /// position, so three items with a null in the middle give three entries with a null in the
        /// middle.
        /// </summary>
        private static List<GrantingsModel> MapToListOfGrantingsModel(IReadOnlyCollection<GrantingsModel> source)
        {
            // IReadOnlyCollection already implements IEnumerable, so this cast is only a reference
            // conversion. The foreach loop walks the same items in the same order.
            var sourceList = (IEnumerable<GrantingsModel>)source;
            // The list is created with a capacity equal to the source's Count, so it does not need
            // to grow while items are added. An empty source gives an empty list with capacity
            // zero.
            var result = new List<GrantingsModel>(source.Count);
            foreach (GrantingsModel item in sourceList)
            {
                result.Add(MapToGrantingsModel(item));
            }

            return result;
        }
        /// <summary>
        /// Returns null for a null source, otherwise a new analytic group whose Percentages list is
        /// mapped through its list helper. The null return lets the list mapper below keep null
        /// elements.
        /// </summary>
        private static ExportAccountingAnalyticGroupModel MapToExportAccountingAnalyticGroupModel(ExportAccountingAnalyticGroupModel source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new ExportAccountingAnalyticGroupModel();
            result.AxeValeurID = source.AxeValeurID;
            result.CompanyID = source.CompanyID;
            result.ID = source.ID;
            result.Name = source.Name == null ? null : source.Name;
            // A null Percentages collection stays null, and a non-null one, even an empty one, is
            // passed to the list helper.
            if (source.Percentages != null)
            {
                result.Percentages = MapToListOfExportAccountingAnalyticGroupPercentageModel(source.Percentages);
            }
            else
            {
                result.Percentages = null;
            }

            return result;
        }
        /// <summary>
        /// This follows the same pattern as the granting list: it uses a pre-sized list, keeps the
        /// element order, passes null elements through, and throws if the source itself is null.
        /// </summary>
        private static List<ExportAccountingAnalyticGroupModel> MapToListOfExportAccountingAnalyticGroupModel(IReadOnlyCollection<ExportAccountingAnalyticGroupModel> source)
        {
            var sourceList = (IEnumerable<ExportAccountingAnalyticGroupModel>)source;
            var result = new List<ExportAccountingAnalyticGroupModel>(source.Count);
            foreach (ExportAccountingAnalyticGroupModel item in sourceList)
            {
                result.Add(MapToExportAccountingAnalyticGroupModel(item));
            }

            return result;
        }
        /// <summary>
        /// Returns null for a null source, otherwise a new VehiculeDocumentModel with its Document
        /// mapped only when present.
        /// </summary>
        private static VehiculeDocumentModel MapToVehiculeDocumentModel(VehiculeDocumentModel source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new VehiculeDocumentModel();
            result.Comment = source.Comment == null ? null : source.Comment;
            result.ID = source.ID;
            result.Type = source.Type == null ? null : source.Type;
            result.VehiculeID = source.VehiculeID;
            // This guard protects MapToDocumentModel, which would throw on a null argument.
            if (source.Document != null)
            {
                result.Document = MapToDocumentModel(source.Document);
            }
            else
            {
                result.Document = null;
            }

            // Document_ID is copied independently of the Document object mapped above, so a result
            // can carry an id with a null Document, or the reverse, exactly as the source did.
            result.Document_ID = source.Document_ID == null ? null : source.Document_ID;
            return result;
        }
        /// <summary>
        /// Maps vehicle documents element by element into a list sized to the source's Count. Null
        /// elements stay null because MapToVehiculeDocumentModel returns null for them.
        /// </summary>
        private static List<VehiculeDocumentModel> MapToListOfVehiculeDocumentModel(IReadOnlyCollection<VehiculeDocumentModel> source)
        {
            var sourceList = (IEnumerable<VehiculeDocumentModel>)source;
            var result = new List<VehiculeDocumentModel>(source.Count);
            foreach (VehiculeDocumentModel item in sourceList)
            {
                result.Add(MapToVehiculeDocumentModel(item));
            }

            return result;
        }
        /// <summary>
        /// Returns null for a null source, otherwise a new VehiculeStatusModel built with an object
        /// initializer from seven copied properties.
        /// </summary>
        private static VehiculeStatusModel MapToVehiculeStatusModel(VehiculeStatusModel source)
        {
            if (source == null)
            {
                return null;
            }

            return new VehiculeStatusModel
            {
                Deleted = source.Deleted,
                ID = source.ID,
                Label = source.Label == null ? null : source.Label,
                StartDate = source.StartDate,
                Type = source.Type == null ? null : source.Type,
                UniqueID = source.UniqueID == null ? null : source.UniqueID,
                VehiculeID = source.VehiculeID
            };
        }
        /// <summary>
        /// This uses the same pattern as the other list mappers: the order is preserved, null
        /// elements are kept, and a null source collection throws at source.Count.
        /// </summary>
        private static List<VehiculeStatusModel> MapToListOfVehiculeStatusModel(IReadOnlyCollection<VehiculeStatusModel> source)
        {
            var sourceList = (IEnumerable<VehiculeStatusModel>)source;
            var result = new List<VehiculeStatusModel>(source.Count);
            foreach (VehiculeStatusModel item in sourceList)
            {
                result.Add(MapToVehiculeStatusModel(item));
            }

            return result;
        }
        /// <summary>
        /// Returns a new ExpenseReportModel copied from source, with validation steps, advance
        /// payment requests and auto-created expenses delegated to helpers. Source must not be
        /// null. In this file it is reached from MapToExpenseModel only after that method's null
        /// check.
        /// </summary>
        private static ExpenseReportModel MapToExpenseReportModel(ExpenseReportModel source)
        {
            var result = new ExpenseReportModel();
            result.AffectedUserID = source.AffectedUserID;
            result.ApproveBeforeCheck = source.ApproveBeforeCheck;
            result.CompanyID = source.CompanyID;
            result.CreationDate = source.CreationDate;
            result.CreationUserID = source.CreationUserID;
            result.Deleted = source.Deleted;
            result.ExpenseReportAccountingID = source.ExpenseReportAccountingID;
            result.ExpenseReportTypeID = source.ExpenseReportTypeID;
            result.ID = source.ID;
            result.IsSyncError = source.IsSyncError;
            result.LastModificationDate = source.LastModificationDate;
            result.Name = source.Name == null ? null : source.Name;
            result.ReportNumber = source.ReportNumber;
            result.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            result.WorkflowID = source.WorkflowID;
            // The validation steps are null-guarded, so a null list stays null and a non-null one
            // is passed to its helper.
            if (source.ExpenseReportValidationSteps != null)
            {
                result.ExpenseReportValidationSteps = MapToListOfExpenseReportValidationStepModel(source.ExpenseReportValidationSteps);
            }
            else
            {
                result.ExpenseReportValidationSteps = null;
            }

            result.ReportTypeAllowDelete = source.ReportTypeAllowDelete;
            result.ReportTypeAllowExpenseCreation = source.ReportTypeAllowExpenseCreation;
            result.ReportTypeAllowExpenseDelete = source.ReportTypeAllowExpenseDelete;
            // Only ReportTypeAllowExpenseModification among the report-type permissions is
            // compared with null, so it is a reference or nullable type here. The neighbouring
            // flags are copied by plain assignment.
            result.ReportTypeAllowExpenseModification = source.ReportTypeAllowExpenseModification == null ? null : source.ReportTypeAllowExpenseModification;
            result.ReportTypeCanRecallUntilStatus = source.ReportTypeCanRecallUntilStatus;
            result.OverrideReportTypeRestrictionsToCreateReport = source.OverrideReportTypeRestrictionsToCreateReport;
            // AdvanceAmount and CompanyAdvanceAmount are copied as two separate values. No
            // conversion links them in this method.
            result.AdvanceAmount = source.AdvanceAmount;
            result.CompanyAdvanceAmount = source.CompanyAdvanceAmount;
            // The advance payment request and its update are each mapped with their own
            // display-model helper, and only when present.
            if (source.AdvancePaymentRequest != null)
            {
                result.AdvancePaymentRequest = MapToAdvancePaymentRequestDisplayModel(source.AdvancePaymentRequest);
            }
            else
            {
                result.AdvancePaymentRequest = null;
            }

            if (source.AdvancePaymentRequestUpdate != null)
            {
                result.AdvancePaymentRequestUpdate = MapToAdvancePaymentRequestUpdateDisplayModel(source.AdvancePaymentRequestUpdate);
            }
            else
            {
                result.AdvancePaymentRequestUpdate = null;
            }

            // Auto-created expenses are mapped with MapToListOfExpenseDisplayModel, not with the
            // ExpenseModel list helper used for child expenses, so they stay display models in the
            // result.
            if (source.AutoCreatedExpenses != null)
            {
                result.AutoCreatedExpenses = MapToListOfExpenseDisplayModel(source.AutoCreatedExpenses);
            }
            else
            {
                result.AutoCreatedExpenses = null;
            }

            // ReportMasterType is compared with null, so here it is a reference or nullable type,
            // and it is copied as is.
            result.ReportMasterType = source.ReportMasterType == null ? null : source.ReportMasterType;
            result.IsAutoAccounted = source.IsAutoAccounted;
            return result;
        }
    }
}
