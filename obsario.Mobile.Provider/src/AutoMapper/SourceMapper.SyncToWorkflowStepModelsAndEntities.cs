/*
 * Converts between database entity objects and model objects by plain property-to-property
 * assignment, in two directions. The first group of methods builds Model objects from DbEntities
 * records, and the later group, starting with MapToExpense, builds DbEntities records from Model
 * objects. Every single-object method returns null for a null argument and otherwise returns a new
 * instance whose listed properties are set from the argument. Each collection overload reuses its
 * single-object method through LINQ Select, so null elements come through as null. No method reads
 * or writes shared state, so they can be called in any order.
 */
namespace obsario.Mobile.Provider.AutoMapper
{
    using System.Collections.Generic;
    using System.Linq;

    public partial class SourceMapper
    {
        /// <summary>
        /// Builds a new model from a stored client sync package. A null entity yields null rather
        /// than an exception, so a missing row can be passed straight in and checked afterwards.
        /// Only the six properties in the initializer are set; anything else on the model keeps the
        /// value its parameterless constructor gives it.
        /// </summary>
        public Model.SyncClientPackageModel MapToSyncClientPackageModel(DbEntities.SyncClientPackage syncClientPackage)
        {
            // The conditional operator returns null before any property of the entity is read, so
            // a null argument never reaches the initializer.
            return syncClientPackage == null ? null : new Model.SyncClientPackageModel()
            {
                DateCreation = syncClientPackage.DateCreation,
                DateProcessing = syncClientPackage.DateProcessing,
                ID = syncClientPackage.ID,
                Json = syncClientPackage.Json,
                MobileDeviceID = syncClientPackage.MobileDeviceID,
                UniqueID = syncClientPackage.UniqueID
            };
        }

        /// <summary>
        /// Maps a sequence through the single-item overload above. Select defers the work, so
        /// nothing is converted until the result is enumerated, and each enumeration builds fresh
        /// model instances. A null element yields a null model in the same position rather than
        /// being skipped: three packages whose second is null give three results, the second null.
        /// A null sequence makes Select throw ArgumentNullException at call time.
        /// </summary>
        public IEnumerable<Model.SyncClientPackageModel> MapToSyncClientPackageModel(IEnumerable<DbEntities.SyncClientPackage> syncClientPackages)
        {
            // The method group binds to the single-entity overload because the element type is
            // DbEntities.SyncClientPackage, which the enumerable overload cannot accept.
            return syncClientPackages
                .Select(MapToSyncClientPackageModel);
        }

        /// <summary>
        /// SyncLog has no collection overload in this file, so a list has to be mapped with an
        /// explicit Select over this method. Start and end dates, device ID and Result are copied
        /// as given, with no check that DateEnd follows DateStart.
        /// </summary>
        public Model.SyncLogModel MapToSyncLogModel(DbEntities.SyncLog syncLog)
        {
            return syncLog == null ? null : new Model.SyncLogModel()
            {
                DateEnd = syncLog.DateEnd,
                DateStart = syncLog.DateStart,
                ID = syncLog.ID,
                MobileDeviceID = syncLog.MobileDeviceID,
                Result = syncLog.Result
            };
        }

        /// <summary>
        /// Mirrors the client package mapper field for field, but for the server package type.
        /// Source and target types differ, so a property added to one package type has to be added
        /// to its own mapper.
        /// </summary>
        public Model.SyncServerPackageModel MapToSyncServerPackageModel(DbEntities.SyncServerPackage syncServerPackage)
        {
            return syncServerPackage == null ? null : new Model.SyncServerPackageModel()
            {
                DateCreation = syncServerPackage.DateCreation,
                DateProcessing = syncServerPackage.DateProcessing,
                ID = syncServerPackage.ID,
                Json = syncServerPackage.Json,
                MobileDeviceID = syncServerPackage.MobileDeviceID,
                UniqueID = syncServerPackage.UniqueID
            };
        }

        /// <summary>
        /// Same deferred, null-preserving projection as the client package overload. Enumerate
        /// once, for example with ToList, if the models will be walked more than once; otherwise
        /// each pass creates new, distinct model objects.
        /// </summary>
        public IEnumerable<Model.SyncServerPackageModel> MapToSyncServerPackageModel(IEnumerable<DbEntities.SyncServerPackage> syncServerPackages)
        {
            return syncServerPackages
                .Select(MapToSyncServerPackageModel);
        }

        /// <summary>
        /// Copies a tax rate with its AppliesFrom date and its country and tax type IDs. The rate
        /// value is passed through unchanged, so the model carries whatever scale the entity
        /// stores.
        /// </summary>
        public Model.TaxRateModel MapToTaxRateModel(DbEntities.TaxRate taxRate)
        {
            return taxRate == null ? null : new Model.TaxRateModel()
            {
                AppliesFrom = taxRate.AppliesFrom,
                CountryID = taxRate.CountryID,
                ID = taxRate.ID,
                Rate = taxRate.Rate,
                TaxTypeID = taxRate.TaxTypeID
            };
        }

        /// <summary>
        /// Deferred projection of tax rates that keeps every element and its order. Any filtering
        /// by AppliesFrom or country has to be applied to the entities before the call or to the
        /// models after it.
        /// </summary>
        public IEnumerable<Model.TaxRateModel> MapToTaxRateModel(IEnumerable<DbEntities.TaxRate> taxRates)
        {
            return taxRates
                .Select(MapToTaxRateModel);
        }

        /// <summary>
        /// TaxType is mapped one at a time only. The Activated flag is copied rather than used to
        /// filter, so deactivated types still come back as models.
        /// </summary>
        public Model.TaxTypeModel MapToTaxTypeModel(DbEntities.TaxType taxType)
        {
            return taxType == null ? null : new Model.TaxTypeModel()
            {
                AccountingAccount = taxType.AccountingAccount,
                Activated = taxType.Activated,
                ExpenseReportTypeID = taxType.ExpenseReportTypeID,
                ID = taxType.ID,
                TradCode = taxType.TradCode,
                UniqueID = taxType.UniqueID
            };
        }

        /// <summary>
        /// Copies the whole company-change request without reconciling its fields: the current and
        /// target company and hierarchy IDs, and the ChangeDone, ChangeAbandoned and Deleted flags.
        /// A record flagged both done and abandoned is returned exactly as stored. UserData and
        /// UsersToNotify are assigned as they stand, with no parsing.
        /// </summary>
        public Model.UserCompanyChangeModel MapToUserCompanyChangeModel(DbEntities.UserCompanyChange userCompanyChange)
        {
            return userCompanyChange == null ? null : new Model.UserCompanyChangeModel()
            {
                ActualCompanyID = userCompanyChange.ActualCompanyID,
                ActualHierarchyID = userCompanyChange.ActualHierarchyID,
                ChangeAbandoned = userCompanyChange.ChangeAbandoned,
                ChangeDone = userCompanyChange.ChangeDone,
                Deleted = userCompanyChange.Deleted,
                ID = userCompanyChange.ID,
                NewCompanyID = userCompanyChange.NewCompanyID,
                NewHierarchyID = userCompanyChange.NewHierarchyID,
                NewReportBlockingDate = userCompanyChange.NewReportBlockingDate,
                PlannedDate = userCompanyChange.PlannedDate,
                RequestDate = userCompanyChange.RequestDate,
                RequestedByUserID = userCompanyChange.RequestedByUserID,
                UniqueID = userCompanyChange.UniqueID,
                UserData = userCompanyChange.UserData,
                UserID = userCompanyChange.UserID,
                UsersToNotify = userCompanyChange.UsersToNotify
            };
        }

        /// <summary>
        /// Follows the company change mapper's pattern for user profile changes. Current and new
        /// profile IDs, the dates and the status flags pass through unchanged, and there is no
        /// collection overload for this type.
        /// </summary>
        public Model.UserProfileChangeModel MapToUserProfileChangeModel(DbEntities.UserProfileChange userProfileChange)
        {
            return userProfileChange == null ? null : new Model.UserProfileChangeModel()
            {
                ActualUserProfileID = userProfileChange.ActualUserProfileID,
                ChangeAbandoned = userProfileChange.ChangeAbandoned,
                ChangeDone = userProfileChange.ChangeDone,
                Deleted = userProfileChange.Deleted,
                ID = userProfileChange.ID,
                NewReportBlockingDate = userProfileChange.NewReportBlockingDate,
                NewUserProfileID = userProfileChange.NewUserProfileID,
                PlannedDate = userProfileChange.PlannedDate,
                RequestDate = userProfileChange.RequestDate,
                RequestedByUserID = userProfileChange.RequestedByUserID,
                UniqueID = userProfileChange.UniqueID,
                UserID = userProfileChange.UserID
            };
        }

        /// <summary>
        /// Copies a VehiculeBaremKm record on its own. Its value rows are mapped separately by
        /// MapToVehiculeBaremKmValuesModel and refer back only through their VehiculeBaremKmID, so
        /// this method attaches no rows.
        /// </summary>
        public Model.VehiculeBaremKmModel MapToVehiculeBaremKmModel(DbEntities.VehiculeBaremKm vehiculeBaremKm)
        {
            return vehiculeBaremKm == null ? null : new Model.VehiculeBaremKmModel()
            {
                AccountID = vehiculeBaremKm.AccountID,
                CountryID = vehiculeBaremKm.CountryID,
                ID = vehiculeBaremKm.ID,
                Name = vehiculeBaremKm.Name,
                PerTrip = vehiculeBaremKm.PerTrip,
                UniqueID = vehiculeBaremKm.UniqueID
            };
        }

        /// <summary>
        /// Deferred projection whose results keep the input order and count, nulls included.
        /// </summary>
        public IEnumerable<Model.VehiculeBaremKmModel> MapToVehiculeBaremKmModel(IEnumerable<DbEntities.VehiculeBaremKm> vehiculeBaremKms)
        {
            return vehiculeBaremKms
                .Select(MapToVehiculeBaremKmModel);
        }

        /// <summary>
        /// Copies one VehiculeBaremKmValues row with its bounds as stored. The Kmstart/KmEnd range,
        /// the NbCvFrom/NbCvUntil range and the AppliesFrom/AppliesUntil dates are neither
        /// validated nor normalised, so a row whose start exceeds its end reaches the model
        /// unchanged. Amount and AmountOld are both carried over, and Kmstart keeps its lower-case
        /// s on both sides.
        /// </summary>
        public Model.VehiculeBaremKmValuesModel MapToVehiculeBaremKmValuesModel(DbEntities.VehiculeBaremKmValues vehiculeBaremKmValues)
        {
            return vehiculeBaremKmValues == null ? null : new Model.VehiculeBaremKmValuesModel()
            {
                Amount = vehiculeBaremKmValues.Amount,
                AmountOld = vehiculeBaremKmValues.AmountOld,
                AppliesFrom = vehiculeBaremKmValues.AppliesFrom,
                AppliesUntil = vehiculeBaremKmValues.AppliesUntil,
                DeviseID = vehiculeBaremKmValues.DeviseID,
                ID = vehiculeBaremKmValues.ID,
                KmEnd = vehiculeBaremKmValues.KmEnd,
                Kmstart = vehiculeBaremKmValues.Kmstart,
                NbCvFrom = vehiculeBaremKmValues.NbCvFrom,
                NbCvUntil = vehiculeBaremKmValues.NbCvUntil,
                UniqueID = vehiculeBaremKmValues.UniqueID,
                VehiculeBaremKmID = vehiculeBaremKmValues.VehiculeBaremKmID,
                VehiculeFuelID = vehiculeBaremKmValues.VehiculeFuelID,
                VehiculeTypeID = vehiculeBaremKmValues.VehiculeTypeID
            };
        }

        /// <summary>
        /// Here the parameter is the collection. Select passes each row to the single-row overload
        /// above, keeping nulls and order.
        /// </summary>
        public IEnumerable<Model.VehiculeBaremKmValuesModel> MapToVehiculeBaremKmValuesModel(IEnumerable<DbEntities.VehiculeBaremKmValues> vehiculeBaremKmValues)
        {
            return vehiculeBaremKmValues
                .Select(MapToVehiculeBaremKmValuesModel);
        }

        /// <summary>
        /// The classification, fuel and type mappers each copy the same three fields: ID, TradCode
        /// and UniqueID. TradCode is copied as stored, with no lookup.
        /// </summary>
        public Model.VehiculeClassificationModel MapToVehiculeClassificationModel(DbEntities.VehiculeClassification vehiculeClassification)
        {
            return vehiculeClassification == null ? null : new Model.VehiculeClassificationModel()
            {
                ID = vehiculeClassification.ID,
                TradCode = vehiculeClassification.TradCode,
                UniqueID = vehiculeClassification.UniqueID
            };
        }

        /// <summary>
        /// Deferred projection with the same null-preserving behaviour as the other collection
        /// overloads.
        /// </summary>
        public IEnumerable<Model.VehiculeClassificationModel> MapToVehiculeClassificationModel(IEnumerable<DbEntities.VehiculeClassification> vehiculeClassifications)
        {
            return vehiculeClassifications
                .Select(MapToVehiculeClassificationModel);
        }

        /// <summary>
        /// Same three fields as the classification mapper. It needs its own method because
        /// VehiculeFuel and VehiculeFuelModel are distinct types.
        /// </summary>
        public Model.VehiculeFuelModel MapToVehiculeFuelModel(DbEntities.VehiculeFuel vehiculeFuel)
        {
            return vehiculeFuel == null ? null : new Model.VehiculeFuelModel()
            {
                ID = vehiculeFuel.ID,
                TradCode = vehiculeFuel.TradCode,
                UniqueID = vehiculeFuel.UniqueID
            };
        }

        public IEnumerable<Model.VehiculeFuelModel> MapToVehiculeFuelModel(IEnumerable<DbEntities.VehiculeFuel> vehiculeFuels)
        {
            return vehiculeFuels
                .Select(MapToVehiculeFuelModel);
        }

        /// <summary>
        /// Copies a vehicle status row. Deleted is carried over rather than filtered, so rows with
        /// Deleted set still produce models. StartDate is copied without being compared to other
        /// statuses of the same VehiculeID.
        /// </summary>
        public Model.VehiculeStatusModel MapToVehiculeStatusModel(DbEntities.VehiculeStatus vehiculeStatus)
        {
            return vehiculeStatus == null ? null : new Model.VehiculeStatusModel()
            {
                Deleted = vehiculeStatus.Deleted,
                ID = vehiculeStatus.ID,
                Label = vehiculeStatus.Label,
                StartDate = vehiculeStatus.StartDate,
                Type = vehiculeStatus.Type,
                UniqueID = vehiculeStatus.UniqueID,
                VehiculeID = vehiculeStatus.VehiculeID
            };
        }

        /// <summary>
        /// Output order follows input order, so any ordering of statuses by StartDate has to be
        /// applied by the caller.
        /// </summary>
        public IEnumerable<Model.VehiculeStatusModel> MapToVehiculeStatusModel(IEnumerable<DbEntities.VehiculeStatus> vehiculeStatuses)
        {
            return vehiculeStatuses
                .Select(MapToVehiculeStatusModel);
        }

        /// <summary>
        /// Same three-field copy as the fuel and classification mappers.
        /// </summary>
        public Model.VehiculeTypeModel MapToVehiculeTypeModel(DbEntities.VehiculeType vehiculeType)
        {
            return vehiculeType == null ? null : new Model.VehiculeTypeModel()
            {
                ID = vehiculeType.ID,
                TradCode = vehiculeType.TradCode,
                UniqueID = vehiculeType.UniqueID
            };
        }

        public IEnumerable<Model.VehiculeTypeModel> MapToVehiculeTypeModel(IEnumerable<DbEntities.VehiculeType> vehiculeTypes)
        {
            return vehiculeTypes
                .Select(MapToVehiculeTypeModel);
        }

        /// <summary>
        /// Copies every listed workflow step field exactly as stored, including ConditionType, the
        /// ConditionSatisfied group and Order. Steps are neither sorted nor grouped by WorkflowID
        /// here.
        /// </summary>
        public Model.WorkflowStepModel MapToWorkflowStepModel(DbEntities.WorkflowStep workflowStep)
        {
            return workflowStep == null ? null : new Model.WorkflowStepModel()
            {
                ApplianceAmount = workflowStep.ApplianceAmount,
                ConditionSatisfiedCustomWorkflowAxeID = workflowStep.ConditionSatisfiedCustomWorkflowAxeID,
                ConditionSatisfiedCustomWorkflowSpecificCode = workflowStep.ConditionSatisfiedCustomWorkflowSpecificCode,
                ConditionSatisfiedType = workflowStep.ConditionSatisfiedType,
                ConditionSatisfiedUserID = workflowStep.ConditionSatisfiedUserID,
                ConditionType = workflowStep.ConditionType,
                CustomWorkflowAxeID = workflowStep.CustomWorkflowAxeID,
                CustomWorkflowAxeSplit = workflowStep.CustomWorkflowAxeSplit,
                CustomWorkflowSpecificCode = workflowStep.CustomWorkflowSpecificCode,
                DeviseID = workflowStep.DeviseID,
                ID = workflowStep.ID,
                KindOfStep = workflowStep.KindOfStep,
                Order = workflowStep.Order,
                Split = workflowStep.Split,
                Type = workflowStep.Type,
                UserID = workflowStep.UserID,
                WorkflowID = workflowStep.WorkflowID,
                AxeValuesConditionBehavior = workflowStep.AxeValuesConditionBehavior
            };
        }

        /// <summary>
        /// Deferred projection that keeps input order; if steps must follow their Order values,
        /// apply OrderBy on Order to the input or to the result.
        /// </summary>
        public IEnumerable<Model.WorkflowStepModel> MapToWorkflowStepModel(IEnumerable<DbEntities.WorkflowStep> workflowSteps)
        {
            return workflowSteps
                .Select(MapToWorkflowStepModel);
        }

        /// <summary>
        /// Reverse direction: builds a DbEntities.Expense from an ExpenseModel, copying each listed
        /// property one to one. Values such as AmountReimbursableCalculated,
        /// CompanyConvRateCalculated, UserConvRateCalculated and the Ocr fields are taken from the
        /// model as is, not recomputed. ID and UniqueID are copied too, so this method does not
        /// itself decide whether the entity is new or existing.
        /// </summary>
        public DbEntities.Expense MapToExpense(Model.ExpenseModel? expenseModel)
        {
            // A null model returns null. Any Expense property not named in the initializer keeps
            // its constructor default, so a property added to both types is not carried across
            // until a line is added here.
            return expenseModel == null ? null : new DbEntities.Expense()
            {
                ID = expenseModel.ID,
                CreationDate = expenseModel.CreationDate,
                LastModificationDate = expenseModel.LastModificationDate,
                Deleted = expenseModel.Deleted,
                UniqueID = expenseModel.UniqueID,
                ExpenseDate = expenseModel.ExpenseDate,
                ExpenseType = expenseModel.ExpenseType,
                Description = expenseModel.Description,
                Comment = expenseModel.Comment,
                Reference = expenseModel.Reference,
                AmountTTC = expenseModel.AmountTTC,
                UserDeviseConvRate = expenseModel.UserDeviseConvRate,
                UserDeviseID = expenseModel.UserDeviseID,
                ImputCompanyDeviseConvRate = expenseModel.ImputCompanyDeviseConvRate,
                ImputCompanyDeviseID = expenseModel.ImputCompanyDeviseID,
                AmountReimbursableCalculated = expenseModel.AmountReimbursableCalculated,
                AmountReimbursableEffective = expenseModel.AmountReimbursableEffective,
                IsRebillable = expenseModel.IsRebillable,
                IsReimbursable = expenseModel.IsReimbursable,
                IsForeignExpense = expenseModel.IsForeignExpense,
                ExpenseReportTypeID = expenseModel.ExpenseReportTypeID,
                ExpenseCategoryID = expenseModel.ExpenseCategoryID,
                ExpenseReportID = expenseModel.ExpenseReportID,
                DeviseID = expenseModel.DeviseID,
                AccountingAccount = expenseModel.AccountingAccount,
                PlaneFlightNumber = expenseModel.PlaneFlightNumber,
                PlaneDeparture = expenseModel.PlaneDeparture,
                PlaneArrival = expenseModel.PlaneArrival,
                PlaneCompany = expenseModel.PlaneCompany,
                FuelVehiculeID = expenseModel.FuelVehiculeID,
                FuelVolume = expenseModel.FuelVolume,
                FuelMileage = expenseModel.FuelMileage,
                HotelNights = expenseModel.HotelNights,
                RentalCarBrand = expenseModel.RentalCarBrand,
                RentalCarModel = expenseModel.RentalCarModel,
                RentalCarCompany = expenseModel.RentalCarCompany,
                RentalCarVehiculeTypeID = expenseModel.RentalCarVehiculeTypeID,
                MealInternalGuests = expenseModel.MealInternalGuests,
                MealExternalGuests = expenseModel.MealExternalGuests,
                TrainNumber = expenseModel.TrainNumber,
                TrainDeparture = expenseModel.TrainDeparture,
                TrainArrival = expenseModel.TrainArrival,
                ParentExpenseID = expenseModel.ParentExpenseID,
                IsIncomplete = expenseModel.IsIncomplete,
                MileageVehiculeID = expenseModel.MileageVehiculeID,
                MileageDistance = expenseModel.MileageDistance,
                MileageRateImputed = expenseModel.MileageRateImputed,
                MileageIsStartedFromHome = expenseModel.MileageIsStartedFromHome,
                MileageIsReturnedToHome = expenseModel.MileageIsReturnedToHome,
                PlafondIsRaised = expenseModel.PlafondIsRaised,
                PlafondRaisedDate = expenseModel.PlafondRaisedDate,
                PlafondRaisingUserID = expenseModel.PlafondRaisingUserID,
                AffectedUserID = expenseModel.AffectedUserID,
                CreationUserID = expenseModel.CreationUserID,
                TimeQuantity = expenseModel.TimeQuantity,
                TimePeriod = expenseModel.TimePeriod,
                TimeRate = expenseModel.TimeRate,
                MealType = expenseModel.MealType,
                MileageDistanceDeducted = expenseModel.MileageDistanceDeducted,
                AlertVat = expenseModel.AlertVat,
                AlertDayOff = expenseModel.AlertDayOff,
                AlertCloneExpenseID = expenseModel.AlertCloneExpenseID,
                OcrTaxes = expenseModel.OcrTaxes,
                OcrCurrency = expenseModel.OcrCurrency,
                OcrAmountTTC = expenseModel.OcrAmountTTC,
                OcrDate = expenseModel.OcrDate,
                OcrFuelVolume = expenseModel.OcrFuelVolume,
                ForfeitQty = expenseModel.ForfeitQty,
                VisitedPlace = expenseModel.VisitedPlace,
                ChosenPlace = expenseModel.ChosenPlace,
                AppliedRate = expenseModel.AppliedRate,
                CompanyConvRateCalculated = expenseModel.CompanyConvRateCalculated,
                UserConvRateCalculated = expenseModel.UserConvRateCalculated,
                HotelTaxAmount = expenseModel.HotelTaxAmount,
                OcrHotelTaxAmount = expenseModel.OcrHotelTaxAmount,
                OcrHotelNights = expenseModel.OcrHotelNights,
                AxeVehiculeID = expenseModel.AxeVehiculeID,
                OcrSiren = expenseModel.OcrSiren,
                OcrTvaIntra = expenseModel.OcrTvaIntra,
                OcrCodeActivite = expenseModel.OcrCodeActivite,
                OcrTypeCategSuggere = expenseModel.OcrTypeCategSuggere,
                OcrSiret = expenseModel.OcrSiret,
                OcrDescription = expenseModel.OcrDescription,
                PredictiveVerificationConfidenceIndex = expenseModel.PredictiveVerificationConfidenceIndex,
                OcrAmountRead = expenseModel.OcrAmountRead,
                AlertPerDiemMealExpenseID = expenseModel.AlertPerDiemMealExpenseID,
                TipAmount = expenseModel.TipAmount,
                OcrTipAmount = expenseModel.OcrTipAmount,
                MileageGoogleMapsDistanceCalculated = expenseModel.MileageGoogleMapsDistanceCalculated,
                AlertDistance = expenseModel.AlertDistance,
                FuelAverageConsumptionSinceLastRefill = expenseModel.FuelAverageConsumptionSinceLastRefill,
                MileageDistanceSinceLastRefill = expenseModel.MileageDistanceSinceLastRefill,
                AutoCreated = expenseModel.AutoCreated,
                ExpensePreApprovedByExpenseID = expenseModel.ExpensePreApprovedByExpenseID,
                DetailExpenseReportID = expenseModel.DetailExpenseReportID,
                PlaneDepartureTime = expenseModel.PlaneDepartureTime,
                PlaneArrivalTime = expenseModel.PlaneArrivalTime,
                TrainDepartureTime = expenseModel.TrainDepartureTime,
                TrainArrivalTime = expenseModel.TrainArrivalTime,
                RentalCarDeparture = expenseModel.RentalCarDeparture,
                RentalCarArrival = expenseModel.RentalCarArrival,
                RentalCarDepartureTime = expenseModel.RentalCarDepartureTime,
                RentalCarArrivalTime = expenseModel.RentalCarArrivalTime,
                DeductionAmountApplied = expenseModel.DeductionAmountApplied,
                CheckDate = expenseModel.CheckDate,
                CheckUserID = expenseModel.CheckUserID,
                AlertVehicleStatus = expenseModel.AlertVehicleStatus,
                AxeVehiculeMileage = expenseModel.AxeVehiculeMileage,
                IsAbroadExpense = expenseModel.IsAbroadExpense,
                OcrExpenseTime = expenseModel.OcrExpenseTime,
                OcrFuelType = expenseModel.OcrFuelType,
                CreatedFromExpenseID = expenseModel.CreatedFromExpenseID,
                InternalMailConversationStatus = expenseModel.InternalMailConversationStatus,
                OcrExpenseCategories = expenseModel.OcrExpenseCategories,
                OcrDueDate = expenseModel.OcrDueDate,
                OcrIban = expenseModel.OcrIban,
                OcrInvoiceNumber = expenseModel.OcrInvoiceNumber,
                OcrPaymentMethodType = expenseModel.OcrPaymentMethodType,
                OcrOrderNumber = expenseModel.OcrOrderNumber,
                OcrQuotationNumber = expenseModel.OcrQuotationNumber,
                HotelCheckInDate = expenseModel.HotelCheckInDate,
                IsExceedingOrToReimburse = expenseModel.IsExceedingOrToReimburse,
                AccountingAllocationMaxDeductibleAmount = expenseModel.AccountingAllocationMaxDeductibleAmount,
                AccountingAllocationRuleId = expenseModel.AccountingAllocationRuleId,
                OcrBic = expenseModel.OcrBic,
                OcrPurchaseOrderNumber = expenseModel.OcrPurchaseOrderNumber,
            };
        }

        /// <summary>
        /// Builds an ExpenseTaxe entity from its model. Rate, Amount and AmountTTC are copied
        /// independently, with no check that Amount agrees with Rate and AmountTTC. ExpenseID is
        /// copied from the model as a plain ID, not taken from a mapped Expense.
        /// </summary>
        public DbEntities.ExpenseTaxe MapToExpenseTaxe(Model.ExpenseTaxeModel? expenseTaxeModel)
        {
            return expenseTaxeModel == null ? null : new DbEntities.ExpenseTaxe()
            {
                ID = expenseTaxeModel.ID,
                Rate = expenseTaxeModel.Rate,
                Amount = expenseTaxeModel.Amount,
                ExpenseID = expenseTaxeModel.ExpenseID,
                AmountTTC = expenseTaxeModel.AmountTTC
            };
        }

        /// <summary>
        /// Builds a Vehicule entity. IsVehiculePerso, IsVehiculeLoan and IsVehiculeRental are
        /// copied separately, so nothing here stops more than one of them being set.
        /// RestreintGrantings and CarteGrisePhoto are assigned as they stand, and the reference IDs
        /// are copied as plain values.
        /// </summary>
        public DbEntities.Vehicule MapToVehicule(Model.VehiculeModel? vehiculeModel)
        {
            return vehiculeModel == null ? null : new DbEntities.Vehicule()
            {
                ID = vehiculeModel.ID,
                UniqueID = vehiculeModel.UniqueID,
                Marque = vehiculeModel.Marque,
                Modele = vehiculeModel.Modele,
                Immatriculation = vehiculeModel.Immatriculation,
                NbChevaux = vehiculeModel.NbChevaux,
                IndemniteKm = vehiculeModel.IndemniteKm,
                Deleted = vehiculeModel.Deleted,
                LastModificationDate = vehiculeModel.LastModificationDate,
                CreationDate = vehiculeModel.CreationDate,
                IsValidatedAccounting = vehiculeModel.IsValidatedAccounting,
                CarteGrisePhoto = vehiculeModel.CarteGrisePhoto,
                TypeRemboursement = vehiculeModel.TypeRemboursement,
                VehiculeBaremKmID = vehiculeModel.VehiculeBaremKmID,
                VehiculePersoNbKmInit = vehiculeModel.VehiculePersoNbKmInit,
                VehiculePersoPeriodeInit = vehiculeModel.VehiculePersoPeriodeInit,
                RestreintGrantings = vehiculeModel.RestreintGrantings,
                IsVehiculePerso = vehiculeModel.IsVehiculePerso,
                IsVehiculeLoan = vehiculeModel.IsVehiculeLoan,
                IsVehiculeRental = vehiculeModel.IsVehiculeRental,
                VehiculeClassificationID = vehiculeModel.VehiculeClassificationID,
                VehiculeTypeID = vehiculeModel.VehiculeTypeID,
                VehiculeFuelID = vehiculeModel.VehiculeFuelID,
                CreationUserID = vehiculeModel.CreationUserID,
                IndemniteDeviseID = vehiculeModel.IndemniteDeviseID,
                CompanyID = vehiculeModel.CompanyID
            };
        }

        /// <summary>
        /// Uses an early return instead of the conditional expression used above, with the same
        /// result: null in, null out, otherwise a new entity with the six listed properties set.
        /// </summary>
        public DbEntities.AdvancePaymentManualAffectation? MapToAdvancePaymentManualAffectation(Model.AdvancePaymentManualAffectationModel? advancePaymentManualAffectationModel)
        {
            if (advancePaymentManualAffectationModel == null)
            {
                return null;
            }

            // ExpenseReportID and AdvancePaymentManualListID are copied as plain IDs. The only
            // object created here is the affectation itself.
            return new DbEntities.AdvancePaymentManualAffectation()
            {
                ID = advancePaymentManualAffectationModel.ID,
                UniqueID = advancePaymentManualAffectationModel.UniqueID,
                ExpenseReportID = advancePaymentManualAffectationModel.ExpenseReportID,
                AffectationUserID = advancePaymentManualAffectationModel.AffectationUserID,
                AffectationDate = advancePaymentManualAffectationModel.AffectationDate,
                AdvancePaymentManualListID = advancePaymentManualAffectationModel.AdvancePaymentManualListID
            };
        }

        /// <summary>
        /// Same early-return pattern for an advance payment request. AmountRequested and DeviseID
        /// are copied together unchanged, so the amount stays in the currency the model gave it,
        /// with no conversion.
        /// </summary>
        public DbEntities.AdvancePaymentRequest? MapToAdvancePaymentRequest(Model.AdvancePaymentRequestModel? advancePaymentRequestModel)
        {
            if (advancePaymentRequestModel == null)
            {
                return null;
            }

            return new DbEntities.AdvancePaymentRequest()
            {
                ID = advancePaymentRequestModel.ID,
                UniqueID = advancePaymentRequestModel.UniqueID,
                RequestDate = advancePaymentRequestModel.RequestDate,
                RequestUserID = advancePaymentRequestModel.RequestUserID,
                AmountRequested = advancePaymentRequestModel.AmountRequested,
                DeviseID = advancePaymentRequestModel.DeviseID,
                RequestComment = advancePaymentRequestModel.RequestComment,
                ExpenseReportID = advancePaymentRequestModel.ExpenseReportID,
                Deleted = advancePaymentRequestModel.Deleted
            };
        }

        /// <summary>
        /// This overload returns a DbEntities.Client built from a ClientModel. The compiler chooses
        /// between it and the PaymentMethod overload by the argument's static type.
        /// </summary>
        public DbEntities.Client? MapToAxeValeur(Model.ClientModel? source)
        {
            if (source == null)
            {
                return null;
            }

            // The first six assignments are client-specific: address, distance, travel cost,
            // currency and mileage price. The rest, from ID down to MakeCommentMandatory, are the
            // same list as in the PaymentMethod overload below, so a change to that shared set has
            // to be made in both methods. ValidityDateFrom and ValidityDateTo are copied without
            // checking their order.
            return new DbEntities.Client()
            {
                Address = source.Address,
                DistanceFirmToClient = source.DistanceFirmToClient,
                TravelPackageCost = source.TravelPackageCost,
                DeviseID = source.DeviseID,
                DistanceIsKm = source.DistanceIsKm,
                MileageRebillablePrice = source.MileageRebillablePrice,
                ID = source.ID,
                Code = source.Code,
                TradCode = source.TradCode,
                ParentAxeValeurID = source.ParentAxeValeurID,
                Deleted = source.Deleted,
                AxeID = source.AxeID,
                RestreintGrantings = source.RestreintGrantings,
                UniqueID = source.UniqueID,
                CreationDate = source.CreationDate,
                CreationUserID = source.CreationUserID,
                ImpactRebillableValue = source.ImpactRebillableValue,
                UserCanChangeRebillable = source.UserCanChangeRebillable,
                ValidityDateFrom = source.ValidityDateFrom,
                ValidityDateTo = source.ValidityDateTo,
                MakeCommentMandatory = source.MakeCommentMandatory,
            };
        }
        /// <summary>
        /// Second MapToAxeValeur overload, chosen when the argument's static type is
        /// PaymentMethodModel. CardNumber and AdditionalMatchingInfo are copied verbatim.
        /// </summary>
        public DbEntities.PaymentMethod? MapToAxeValeur(Model.PaymentMethodModel? source)
        {
            if (source == null)
            {
                return null;
            }

            // The first seven assignments are the payment-method fields, from IsPro to
            // AccountToChargedWhenUnauthorizedExpense. The rest repeat the shared block of the
            // Client overload above, in the same order.
            return new DbEntities.PaymentMethod()
            {
                IsPro = source.IsPro,
                IsDebitingCompany = source.IsDebitingCompany,
                Type = source.Type,
                CounterPartAccountCorp = source.CounterPartAccountCorp,
                CardNumber = source.CardNumber,
                AdditionalMatchingInfo = source.AdditionalMatchingInfo,
                AccountToChargedWhenUnauthorizedExpense = source.AccountToChargedWhenUnauthorizedExpense,
                ID = source.ID,
                Code = source.Code,
                TradCode = source.TradCode,
                ParentAxeValeurID = source.ParentAxeValeurID,
                Deleted = source.Deleted,
                AxeID = source.AxeID,
                RestreintGrantings = source.RestreintGrantings,
                UniqueID = source.UniqueID,
                CreationDate = source.CreationDate,
                CreationUserID = source.CreationUserID,
                ImpactRebillableValue = source.ImpactRebillableValue,
                UserCanChangeRebillable = source.UserCanChangeRebillable,
                ValidityDateFrom = source.ValidityDateFrom,
                ValidityDateTo = source.ValidityDateTo,
                MakeCommentMandatory = source.MakeCommentMandatory,
            };
        }
    }
}
