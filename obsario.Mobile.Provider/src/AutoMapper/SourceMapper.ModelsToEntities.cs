/*
 * Copies property values field by field between the service model types under obsario.Model and
 * the local entities under DbEntities, as one part of the partial SourceMapper class. Most methods
 * take a model and build a new DbEntity object through an object initializer, returning null when
 * the input is null. MapToCardTransaction instead writes into an entity the caller already holds.
 * A few methods run the other way or stay on the model side: MapToUserModel turns a DbEntity.User
 * into a UserModel, and MapToFavTripItem and MapToAxeStatusInCategModel produce model-side
 * objects. The sequence overloads wrap their single-item siblings in LINQ Select, so they share
 * the same null handling and field lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DbEntity = obsario.Mobile.Provider.DbEntities;
using WcfEntity = obsario.Model;
using WcfEnums = obsario.Model.Enum;

namespace obsario.Mobile.Provider.AutoMapper
{
    public partial class SourceMapper
    {
        #region AxeValeur

        /// <summary>
        /// Builds a new AxeValeur entity from a SupplierModel by copying the fifteen shared
        /// axis-value fields, each assigned directly from the model property of the same name. The
        /// four MapToAxeValeur overloads have identical bodies and differ only in parameter type,
        /// so the compiler picks one from the static type of the argument. A bare null literal
        /// argument matches all four and does not compile without a cast.
        /// </summary>
        public DbEntity.AxeValeur MapToAxeValeur(WcfEntity.SupplierModel source)
        {
            // A null model yields a null entity rather than an exception, so callers mapping
            // optional references must check the result before using it.
            if (source == null)
                return null;
            // Properties of AxeValeur not listed in the initializer keep whatever the
            // parameterless constructor leaves in them, because the initializer assigns only after
            // construction, in the order written.
            return new DbEntity.AxeValeur()
            {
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
        /// Same field copy as the SupplierModel overload, for a model that carries a new validity
        /// range. ValidityDateFrom and ValidityDateTo are taken from the model as they are, and
        /// their order is not compared.
        /// </summary>
        public DbEntity.AxeValeur MapToAxeValeur(WcfEntity.AxeValeurWithNewValidityRangeModel source)
        {
            // Returning null for a null model lets a caller pass an optional reference straight
            // through without a separate check.
            if (source == null)
                return null;
            return new DbEntity.AxeValeur()
            {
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
        /// Overload for AxeValeurAxeModel with the same fifteen assignments. Any other property
        /// that model may have is not copied into the entity.
        /// </summary>
        public DbEntity.AxeValeur MapToAxeValeur(WcfEntity.AxeValeurAxeModel source)
        {
            if (source == null)
                return null;
            return new DbEntity.AxeValeur()
            {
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
        /// Overload for the plain AxeValeurModel. Each of the four overloads, MapToClient and
        /// MapToPaymentMethod repeats the shared list separately. A field added to the shared set
        /// therefore needs the same line in all six methods.
        /// </summary>
        public DbEntity.AxeValeur MapToAxeValeur(WcfEntity.AxeValeurModel source)
        {
            if (source == null)
                return null;
            return new DbEntity.AxeValeur()
            {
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

        #endregion

        #region CardTransaction

        /// <summary>
        /// Maps the properties from a <see cref="WcfEntity.CardTransactionModel"/> instance to a <see cref="DbEntity.CardTransaction"/> instance.
        /// Does nothing if either instance is null.
        /// </summary>
        public void MapToCardTransaction(WcfEntity.CardTransactionModel cardTransactionModel, DbEntity.CardTransaction cardTransaction)
        {
            // The target is supplied by the caller, so the method returns nothing. The caller
            // keeps its own reference and sees the updated values after the call.
            if (cardTransactionModel == null || cardTransaction == null)
                return;

            //In order to not lose track about properties set after the constructor CardTransaction() is called, like GalratixIds, we update every single properties.
            cardTransaction.Id = cardTransactionModel.Id;
            // Id is set just above and UniqueID here. After the call the entity carries the
            // model's identifiers even when it held different ones before, since the method does
            // not compare them.
            cardTransaction.UniqueID = cardTransactionModel.UniqueID;
            cardTransaction.Reference = cardTransactionModel.Reference;
            cardTransaction.ExternalID = cardTransactionModel.ExternalID;
            cardTransaction.CreationDate = cardTransactionModel.CreationDate;
            cardTransaction.Source = cardTransactionModel.Source;
            // Amount, OriginalAmount and ReservedAmount are each written as received, with no
            // conversion. They sit next to the DeviseID and OriginalDeviseID values that are also
            // copied in this method.
            cardTransaction.Amount = cardTransactionModel.Amount;
            cardTransaction.ReceivedDate = cardTransactionModel.ReceivedDate;
            cardTransaction.AuthorizationDate = cardTransactionModel.AuthorizationDate;
            cardTransaction.ValueDate = cardTransactionModel.ValueDate;
            cardTransaction.Status = cardTransactionModel.Status;
            cardTransaction.Description = cardTransactionModel.Description;
            cardTransaction.OriginalAmount = cardTransactionModel.OriginalAmount;
            cardTransaction.OriginalDeviseID = cardTransactionModel.OriginalDeviseID;
            cardTransaction.Category = cardTransactionModel.Category;
            cardTransaction.Direction = cardTransactionModel.Direction;
            cardTransaction.Type = cardTransactionModel.Type;
            cardTransaction.MCC = cardTransactionModel.MCC;
            cardTransaction.MerchantID = cardTransactionModel.MerchantID;
            cardTransaction.MerchantName = cardTransactionModel.MerchantName;
            cardTransaction.MerchantCity = cardTransactionModel.MerchantCity;
            cardTransaction.MerchantCountry = cardTransactionModel.MerchantCountry;
            cardTransaction.MerchantPostalCode = cardTransactionModel.MerchantPostalCode;
            cardTransaction.SequenceNumber = cardTransactionModel.SequenceNumber;
            // JustificationStatus is copied regardless of ExpenseID or any other field, since no
            // assignment here depends on another.
            cardTransaction.JustificationStatus = cardTransactionModel.JustificationStatus;
            cardTransaction.IssuedCardId = cardTransactionModel.IssuedCardId;
            cardTransaction.BalanceAccountId = cardTransactionModel.BalanceAccountId;
            cardTransaction.DeviseID = cardTransactionModel.DeviseID;
            // Every property is written unconditionally, so whatever ExpenseID the model holds
            // replaces the entity's current value.
            cardTransaction.ExpenseID = cardTransactionModel.ExpenseID;
            cardTransaction.ReservedAmount = cardTransactionModel.ReservedAmount;
            cardTransaction.RefusalReason = cardTransactionModel.RefusalReason;
            // This is the last assignment. A property later added to both types must be added here
            // by hand, because nothing copies the remaining properties automatically.
            cardTransaction.AuthorisationType = cardTransactionModel.AuthorisationType;
        }

        #endregion CardTransaction

        #region Client

        /// <summary>
        /// Builds a Client entity from six client-specific fields: address, distance, travel
        /// package cost, currency, distance unit and mileage price. It then adds the fifteen
        /// axis-value fields shared with the AxeValeur mappings.
        /// </summary>
        public DbEntity.Client MapToClient(WcfEntity.ClientModel clientModel)
        {
            // Null in, null out, matching the other single-item mappers in this file.
            if (clientModel == null)
                return null;

            // DistanceFirmToClient and MileageRebillablePrice are copied together with
            // DistanceIsKm unchanged, so the unit flag stays with its numbers. No conversion
            // between kilometres and miles happens here.
            return new DbEntity.Client
            {
                Address = clientModel.Address,
                DistanceFirmToClient = clientModel.DistanceFirmToClient,
                TravelPackageCost = clientModel.TravelPackageCost,
                DeviseID = clientModel.DeviseID,
                DistanceIsKm = clientModel.DistanceIsKm,
                MileageRebillablePrice = clientModel.MileageRebillablePrice,
                ID = clientModel.ID,
                Code = clientModel.Code,
                TradCode = clientModel.TradCode,
                ParentAxeValeurID = clientModel.ParentAxeValeurID,
                Deleted = clientModel.Deleted,
                AxeID = clientModel.AxeID,
                RestreintGrantings = clientModel.RestreintGrantings,
                UniqueID = clientModel.UniqueID,
                CreationDate = clientModel.CreationDate,
                CreationUserID = clientModel.CreationUserID,
                ImpactRebillableValue = clientModel.ImpactRebillableValue,
                UserCanChangeRebillable = clientModel.UserCanChangeRebillable,
                ValidityDateFrom = clientModel.ValidityDateFrom,
                ValidityDateTo = clientModel.ValidityDateTo,
                MakeCommentMandatory = clientModel.MakeCommentMandatory,
            };
        }

        #endregion

        #region ExpensePerDiem

        /// <summary>
        /// Creates the per-diem header entity from its model. No child collection is set on it;
        /// steps refer back to it through their own ExpensePerDiemID, mapped by
        /// MapToExpensePerDiemStep.
        /// </summary>
        public DbEntity.ExpensePerDiem MapToExpensePerDiem(WcfEntity.ExpensePerDiemModel expensePerDiemModel)
        {
            // A null header gives a null ExpensePerDiem. Callers that link steps to it by
            // ExpensePerDiemID have to handle that case themselves.
            if (expensePerDiemModel == null)
                return null;
            
            // HostPlaceInputName and HostPlaceID are copied separately, so the typed place text
            // and the place identifier travel as two independent values.
            return new DbEntity.ExpensePerDiem
            {
                ID = expensePerDiemModel.ID,
                UniqueID = expensePerDiemModel.UniqueID,
                CreationDate = expensePerDiemModel.CreationDate,
                Label = expensePerDiemModel.Label,
                Deleted = expensePerDiemModel.Deleted,
                CreationUserID = expensePerDiemModel.CreationUserID,
                AffectedUserID = expensePerDiemModel.AffectedUserID,
                AccountID = expensePerDiemModel.AccountID,
                PerDiemType = expensePerDiemModel.PerDiemType,
                HostPlaceInputName = expensePerDiemModel.HostPlaceInputName,
                HostPlaceID = expensePerDiemModel.HostPlaceID,
            };
        }
        #endregion

        #region ExpensePerDiemExpense

        /// <summary>
        /// Maps one per-diem expense line, keeping the calculated additional reimbursement and its
        /// variable reference exactly as they come from the model. Nothing is recalculated here.
        /// </summary>
        public DbEntity.ExpensePerDiemExpense MapToExpensePerDiemExpense(WcfEntity.ExpensePerDiemExpenseModel expensePerDiemExpenseModel)
        {
            if (expensePerDiemExpenseModel == null)
                return null;

            // DeductionRatioLimit and the reimbursement values are copied as received, with no
            // range check in this method.
            return new DbEntity.ExpensePerDiemExpense
            {
                ID = expensePerDiemExpenseModel.ID,
                UniqueID = expensePerDiemExpenseModel.UniqueID,
                ExpensePerDiemStepID = expensePerDiemExpenseModel.ExpensePerDiemStepID,
                ExpenseID = expensePerDiemExpenseModel.ExpenseID,
                AdditionalReimbursmentAmountCalculated = expensePerDiemExpenseModel.AdditionalReimbursmentAmountCalculated,
                AdditionalReimbursmentVariableID = expensePerDiemExpenseModel.AdditionalReimbursmentVariableID,
                DeductionRatioLimit = expensePerDiemExpenseModel.DeductionRatioLimit,
            };
        }

        /// <summary>
        /// Maps a whole sequence by calling the single-item overload on each element, in source
        /// order. For three models where the second is null, the result has three items and the
        /// second is null. The single-item method returns null for it rather than skipping it.
        /// </summary>
        public IEnumerable<DbEntity.ExpensePerDiemExpense> MapToExpensePerDiemExpense(IEnumerable<WcfEntity.ExpensePerDiemExpenseModel> expensePerDiemExpenseModels)
        {
            // Select is deferred: nothing is mapped until the result is enumerated, and each
            // enumeration creates fresh entity objects. Enumerating twice therefore gives two sets
            // of distinct instances. A null sequence makes Select throw ArgumentNullException
            // immediately.
            return expensePerDiemExpenseModels.Select(MapToExpensePerDiemExpense);
        }

        #endregion

        #region ExpensePerDiemStep

        /// <summary>
        /// Maps one itinerary step. StepOrder, Date, UtcOffset and BorderCrossingDate are copied as
        /// they are, so any ordering or time-zone handling is left to whoever reads the steps.
        /// </summary>
        public DbEntity.ExpensePerDiemStep MapToExpensePerDiemStep(WcfEntity.ExpensePerDiemStepModel expensePerDiemStepModel)
        {
            if (expensePerDiemStepModel == null)
                return null;

            return new DbEntity.ExpensePerDiemStep
            {
                ID = expensePerDiemStepModel.ID,
                UniqueID = expensePerDiemStepModel.UniqueID,
                StepOrder = expensePerDiemStepModel.StepOrder,
                Date = expensePerDiemStepModel.Date,
                PlaceLabel = expensePerDiemStepModel.PlaceLabel,
                ExpensePerDiemID = expensePerDiemStepModel.ExpensePerDiemID,
                PlaceID = expensePerDiemStepModel.PlaceID,
                UtcOffset = expensePerDiemStepModel.UtcOffset,
                Latitude = expensePerDiemStepModel.Latitude,
                Longitude = expensePerDiemStepModel.Longitude,
                AddressComponent = expensePerDiemStepModel.AddressComponent,
                BorderCrossingDate = expensePerDiemStepModel.BorderCrossingDate,
            };
        }

        /// <summary>
        /// Sequence form for steps. Output order follows the input order, not StepOrder, because
        /// Select does not sort.
        /// </summary>
        public IEnumerable<DbEntity.ExpensePerDiemStep> MapToExpensePerDiemStep(IEnumerable<WcfEntity.ExpensePerDiemStepModel> expensePerDiemStepModels)
        {
            // Same deferred evaluation as the expense-line overload: mapping runs only on
            // enumeration. A caller that needs one stable set of entities should materialize the
            // result, for example with ToList.
            return expensePerDiemStepModels.Select(MapToExpensePerDiemStep);
        }

        #endregion

        #region ExpensePerDiemVariableAmount

        /// <summary>
        /// Maps a variable per-diem amount. It carries the ExpensePerDiemExpenseID and
        /// PerDiemAmountID references plus the already calculated amount and deduction count.
        /// </summary>
        public DbEntity.ExpensePerDiemVariableAmount MapToExpensePerDiemVariableAmount(WcfEntity.ExpensePerDiemVariableAmountModel expensePerDiemVariableAmountModel)
        {
            if (expensePerDiemVariableAmountModel == null)
                return null;

            return new DbEntity.ExpensePerDiemVariableAmount
            {
                ID = expensePerDiemVariableAmountModel.ID,
                ExpensePerDiemExpenseID = expensePerDiemVariableAmountModel.ExpensePerDiemExpenseID,
                PerDiemAmountID = expensePerDiemVariableAmountModel.PerDiemAmountID,
                UniqueID = expensePerDiemVariableAmountModel.UniqueID,
                AmountCalculated = expensePerDiemVariableAmountModel.AmountCalculated,
                DeductionCount = expensePerDiemVariableAmountModel.DeductionCount,
            };
        }

        /// <summary>
        /// Sequence form. A null element becomes a null entry in the output instead of being
        /// removed.
        /// </summary>
        public IEnumerable<DbEntity.ExpensePerDiemVariableAmount> MapToExpensePerDiemVariableAmount(IEnumerable<WcfEntity.ExpensePerDiemVariableAmountModel> expensePerDiemVariableAmountModels)
        {
            // The method group binds to the single-model overload, because Select's element type
            // is ExpensePerDiemVariableAmountModel and the sequence overload takes an IEnumerable.
            return expensePerDiemVariableAmountModels.Select(MapToExpensePerDiemVariableAmount);
        }

        #endregion

        #region ExpenseReport

        /// <summary>
        /// Builds an ExpenseReport entity from the report header fields, including IsSyncError.
        /// Validation steps are mapped separately and are not attached to the report here.
        /// </summary>
        public DbEntity.ExpenseReport MapToExpenseReport(WcfEntity.ExpenseReportModel expenseReportModel)
        {
            if (expenseReportModel == null)
                return null;

            // LastModificationDate is not derived here, so the entity keeps the model's timestamp.
            // ReportNumber and the workflow references are likewise taken as sent.
            return new DbEntity.ExpenseReport
            {
                ID = expenseReportModel.ID,
                CreationDate = expenseReportModel.CreationDate,
                LastModificationDate = expenseReportModel.LastModificationDate,
                Deleted = expenseReportModel.Deleted,
                ReportNumber = expenseReportModel.ReportNumber,
                UniqueID = expenseReportModel.UniqueID,
                CreationUserID = expenseReportModel.CreationUserID,
                AffectedUserID = expenseReportModel.AffectedUserID,
                ExpenseReportTypeID = expenseReportModel.ExpenseReportTypeID,
                Name = expenseReportModel.Name,
                ExpenseReportAccountingID = expenseReportModel.ExpenseReportAccountingID,
                CompanyID = expenseReportModel.CompanyID,
                WorkflowID = expenseReportModel.WorkflowID,
                ApproveBeforeCheck = expenseReportModel.ApproveBeforeCheck,
                IsSyncError = expenseReportModel.IsSyncError,
            };
        }

        #endregion

        #region ExpenseReportValidationStep

        /// <summary>
        /// Copies every validation-step field, including the IsActualStatus and IsNextStatus flags.
        /// These flags are copied per step and are never compared with other steps of the same
        /// report.
        /// </summary>
        public DbEntity.ExpenseReportValidationStep MapToExpenseReportValidationStep(WcfEntity.ExpenseReportValidationStepModel expenseReportValidationStepModel)
        {
            if (expenseReportValidationStepModel == null)
                return null;

            // All twenty-eight fields are copied unconditionally. Whatever ValidationDate or
            // ReminderDate holds on the model, empty or not, is what the entity gets.
            return new DbEntity.ExpenseReportValidationStep
            {
                ID = expenseReportValidationStepModel.ID,
                UniqueID = expenseReportValidationStepModel.UniqueID,
                CreationDate = expenseReportValidationStepModel.CreationDate,
                CreationUserID = expenseReportValidationStepModel.CreationUserID,
                LastModificationDate = expenseReportValidationStepModel.LastModificationDate,
                HaveToBeValidatedBy = expenseReportValidationStepModel.HaveToBeValidatedBy,
                ValidationDate = expenseReportValidationStepModel.ValidationDate,
                ValidationUserID = expenseReportValidationStepModel.ValidationUserID,
                StatusID = expenseReportValidationStepModel.StatusID,
                IsActualStatus = expenseReportValidationStepModel.IsActualStatus,
                IsNextStatus = expenseReportValidationStepModel.IsNextStatus,
                IsRecallFromUser = expenseReportValidationStepModel.IsRecallFromUser,
                CommentRecallFromUser = expenseReportValidationStepModel.CommentRecallFromUser,
                IsFullyRejected = expenseReportValidationStepModel.IsFullyRejected,
                CommentFullyRejected = expenseReportValidationStepModel.CommentFullyRejected,
                IsNewWorkflow = expenseReportValidationStepModel.IsNewWorkflow,
                Deleted = expenseReportValidationStepModel.Deleted,
                ExpenseReportID = expenseReportValidationStepModel.ExpenseReportID,
                HaveToBeValidatedUserID = expenseReportValidationStepModel.HaveToBeValidatedUserID,
                CommentTransfer = expenseReportValidationStepModel.CommentTransfer,
                ReportConsideredPaidDate = expenseReportValidationStepModel.ReportConsideredPaidDate,
                ReminderDate = expenseReportValidationStepModel.ReminderDate,
                ReminderCount = expenseReportValidationStepModel.ReminderCount,
                MissionOrderConsideredExpiredDate = expenseReportValidationStepModel.MissionOrderConsideredExpiredDate,
                RealValidationUserID = expenseReportValidationStepModel.RealValidationUserID,
                TransferUserID = expenseReportValidationStepModel.TransferUserID,
                IsAutomatic = expenseReportValidationStepModel.IsAutomatic,
                RealTransferUserID = expenseReportValidationStepModel.RealTransferUserID,
            };
        }

        /// <summary>
        /// Sequence form. Each step is mapped on its own, so the result keeps the input order and
        /// any null entries.
        /// </summary>
        public IEnumerable<DbEntity.ExpenseReportValidationStep> MapToExpenseReportValidationStep(IEnumerable<WcfEntity.ExpenseReportValidationStepModel> expenseReportValidationStepModels)
        {
            return expenseReportValidationStepModels.Select(MapToExpenseReportValidationStep);
        }

        #endregion

        #region FavTrip

        /// <summary>
        /// Builds a FavTrip entity from a FavTripModel. MapToFavTripItem further down copies the
        /// same twelve fields into a model-side FavTripItem instead.
        /// </summary>
        public DbEntity.FavTrip MapToFavTrip(WcfEntity.FavTripModel favTripModel)
        {
            if (favTripModel == null)
                return null;

            return new DbEntity.FavTrip
            {
                ID = favTripModel.ID,
                Name = favTripModel.Name,
                Departure = favTripModel.Departure,
                Arrival = favTripModel.Arrival,
                Distance = favTripModel.Distance,
                CreationDate = favTripModel.CreationDate,
                LastModificationDate = favTripModel.LastModificationDate,
                Deleted = favTripModel.Deleted,
                UniqueID = favTripModel.UniqueID,
                UserID = favTripModel.UserID,
                Source = favTripModel.Source,
                DocumentID = favTripModel.DocumentID
            };
        }

        #endregion

        #region InternalGuest

        /// <summary>
        /// Maps an internal guest. The user reference goes from User_ID on the model to User_ID on
        /// the entity, keeping the underscore spelling on both sides.
        /// </summary>
        public DbEntity.InternalGuest MapToInternalGuest(WcfEntity.InternalGuestModel internalGuestModel)
        {
            if (internalGuestModel == null)
                return null;

            return new DbEntity.InternalGuest
            {
                ID = internalGuestModel.ID,
                Firstname = internalGuestModel.Firstname,
                Lastname = internalGuestModel.Lastname,
                Deleted = internalGuestModel.Deleted,
                Mail = internalGuestModel.Mail,
                Information = internalGuestModel.Information,
                CompanyID = internalGuestModel.CompanyID,
                AccountID = internalGuestModel.AccountID,
                UniqueID = internalGuestModel.UniqueID,
                User_ID = internalGuestModel.User_ID,
            };
        }

        #endregion

        #region PaymentMethod
        /// <summary>
        /// Builds a PaymentMethod entity from its seven payment-specific fields, followed by the
        /// same fifteen axis-value fields used by MapToAxeValeur and MapToClient.
        /// </summary>
        public DbEntity.PaymentMethod MapToPaymentMethod(WcfEntity.PaymentMethodModel paymentMethodModel)
        {
            if (paymentMethodModel == null)
                return null;
            // CardNumber, CounterPartAccountCorp and AdditionalMatchingInfo are copied as plain
            // values, without formatting.
            return new DbEntity.PaymentMethod
            {
                IsPro = paymentMethodModel.IsPro,
                IsDebitingCompany = paymentMethodModel.IsDebitingCompany,
                Type = paymentMethodModel.Type,
                CounterPartAccountCorp = paymentMethodModel.CounterPartAccountCorp,
                CardNumber = paymentMethodModel.CardNumber,
                AdditionalMatchingInfo = paymentMethodModel.AdditionalMatchingInfo,
                AccountToChargedWhenUnauthorizedExpense = paymentMethodModel.AccountToChargedWhenUnauthorizedExpense,
                ID = paymentMethodModel.ID,
                Code = paymentMethodModel.Code,
                TradCode = paymentMethodModel.TradCode,
                ParentAxeValeurID = paymentMethodModel.ParentAxeValeurID,
                Deleted = paymentMethodModel.Deleted,
                AxeID = paymentMethodModel.AxeID,
                RestreintGrantings = paymentMethodModel.RestreintGrantings,
                UniqueID = paymentMethodModel.UniqueID,
                CreationDate = paymentMethodModel.CreationDate,
                CreationUserID = paymentMethodModel.CreationUserID,
                ImpactRebillableValue = paymentMethodModel.ImpactRebillableValue,
                UserCanChangeRebillable = paymentMethodModel.UserCanChangeRebillable,
                ValidityDateFrom = paymentMethodModel.ValidityDateFrom,
                ValidityDateTo = paymentMethodModel.ValidityDateTo,
                MakeCommentMandatory = paymentMethodModel.MakeCommentMandatory,

            };
        }
        #endregion
        #region SyncClientPackage

        /// <summary>
        /// Maps a queued sync package. Json is copied as a raw string without parsing.
        /// DateProcessing is taken from the model as is, so the entity reports the same processing
        /// state as the model.
        /// </summary>
        public DbEntity.SyncClientPackage MapToSyncClientPackage(WcfEntity.SyncClientPackageModel syncClientPackageModel)
        {
            if (syncClientPackageModel == null)
                return null;
            return new DbEntity.SyncClientPackage()
            {
                ID = syncClientPackageModel.ID,
                UniqueID = syncClientPackageModel.UniqueID,
                Json = syncClientPackageModel.Json,
                DateCreation = syncClientPackageModel.DateCreation,
                DateProcessing = syncClientPackageModel.DateProcessing,
                MobileDeviceID = syncClientPackageModel.MobileDeviceID,
            };
        }

        #endregion

        #region FavTripItem (Dictionnaire)

        /// <summary>
        /// Unlike the methods above, the result stays on the model side: a FavTripModel becomes a
        /// FavTripItem with the same twelve values. The values are written here in alphabetical
        /// order.
        /// </summary>
        public WcfEntity.FavTripItem MapToFavTripItem(WcfEntity.FavTripModel favTripModel)
        {
            if (favTripModel == null)
                return null;

            return new WcfEntity.FavTripItem
            {
                Arrival = favTripModel.Arrival,
                CreationDate = favTripModel.CreationDate,
                Deleted = favTripModel.Deleted,
                Departure = favTripModel.Departure,
                Distance = favTripModel.Distance,
                DocumentID = favTripModel.DocumentID,
                ID = favTripModel.ID,
                LastModificationDate = favTripModel.LastModificationDate,
                Name = favTripModel.Name,
                Source = favTripModel.Source,
                UniqueID = favTripModel.UniqueID,
                UserID = favTripModel.UserID
            };
        }

        /// <summary>
        /// Sequence form of the FavTripItem mapping, with the same deferred, order-preserving
        /// behaviour as the other Select-based overloads.
        /// </summary>
        public IEnumerable<WcfEntity.FavTripItem> MapToFavTripItem(IEnumerable<WcfEntity.FavTripModel> favTripModels)
        {
            return favTripModels.Select(MapToFavTripItem);
        }
        #endregion

        #region User
        /// <summary>
        /// Runs in the opposite direction from most of this file, building a UserModel from a
        /// stored DbEntity.User. Every listed field, the credential fields among them, is assigned
        /// straight across without change.
        /// </summary>
        public WcfEntity.UserModel MapToUserModel(DbEntity.User user)
        {
            // A null user gives a null model, matching the null handling of the other mappers.
            if (user == null)
                return null;

            // Properties of UserModel absent from this list keep whatever its constructor sets. A
            // field added to the User entity appears on the model only once it is added here.
            return new WcfEntity.UserModel
            {
                AccountingAuxiliaryAccount = user.AccountingAuxiliaryAccount,
                AccountNumber = user.AccountNumber,
                ActivationDate = user.ActivationDate,
                ApprovalExempted = user.ApprovalExempted,
                AvatarID = user.AvatarID,
                BankName = user.BankName,
                CanCreatePersonnalCar = user.CanCreatePersonnalCar,
                CanDefineHisAnalytics = user.CanDefineHisAnalytics,
                CanRaiseLimitAmountCards = user.CanRaiseLimitAmountCards,
                CanRaiseLimits = user.CanRaiseLimits,
                CompanyID = user.CompanyID,
                CPAccountForProNonReimbursable = user.CPAccountForProNonReimbursable,
                CreationDate = user.CreationDate,
                Culture = user.Culture,
                CurrencyBeforeAmount = user.CurrencyBeforeAmount,
                DateFormatID = user.DateFormatID,
                DefaultCostCenterID = user.DefaultCostCenterID,
                DefaultExpenseReportTypeID = user.DefaultExpenseReportTypeID,
                DefaultReceiptSize = user.DefaultReceiptSize,
                DeviseID = user.DeviseID,
                DistanceMeasureIsKm = user.DistanceMeasureIsKm,
                EmailWhenManagerApproves = user.EmailWhenManagerApproves,
                EmailWhenManagerRejects = user.EmailWhenManagerRejects,
                EmailWhenNDFPayed = user.EmailWhenNDFPayed,
                EmailWhenNDFSubmited = user.EmailWhenNDFSubmited,
                EmailWhenNeedToAccountNDF = user.EmailWhenNeedToAccountNDF,
                EmailWhenNeedToApproveNDF = user.EmailWhenNeedToApproveNDF,
                EmailWhenNeedToVerifyNDF = user.EmailWhenNeedToVerifyNDF,
                EmployeeNumber = user.EmployeeNumber,
                FirstName = user.FirstName,
                GeneratedMail = user.GeneratedMail,
                GotCompanyCard = user.GotCompanyCard,
                GotProPayment = user.GotProPayment,
                GotTicketRestaurant = user.GotTicketRestaurant,
                HomeAddress = user.HomeAddress,
                HomeLat = user.HomeLat,
                HomeLng = user.HomeLng,
                HomePlaceID = user.HomePlaceID,
                HomeWorkDistance = user.HomeWorkDistance,
                InvalidMail = user.InvalidMail,
                JobTitle = user.JobTitle,
                GalratixID = user.GalratixID,
                LastAccessTime = user.LastAccessTime,
                LastName = user.LastName,
                Login = user.Login,
                Mail = user.Mail,
                ManagerID = user.ManagerID,
                MaxLimitAmountCards = user.MaxLimitAmountCards,
                NeedPasswordReset = user.NeedPasswordReset,
                Password = user.Password,
                PersonnalCarHaveToBeapproved = user.PersonnalCarHaveToBeapproved,
                PhoneNumberMobile = user.PhoneNumberMobile,
                PhoneNumberPro = user.PhoneNumberPro,
                PreFillCurrency = user.PreFillCurrency,
                RefundType = user.RefundType,
                RemoveHomeWorkDistance = user.RemoveHomeWorkDistance,
                RoleID = user.RoleID,
                RoutingNumber = user.RoutingNumber,
                SecuritySalt = user.SecuritySalt,
                State = user.State,
                SwiftOrBic = user.SwiftOrBic,
                TaxpayerIdentificationNumber = user.TaxpayerIdentificationNumber,
                UserProfileID = user.UserProfileID,
                VolumeMeasureIsLiter = user.VolumeMeasureIsLiter,
                VolumeMeasureUnit = user.VolumeMeasureUnit,
                WorkAddress = user.WorkAddress,
                WorkLat = user.WorkLat,
                WorkLng = user.WorkLng,
                WorkPlaceID = user.WorkPlaceID,
                ID = user.ID,
                Name = user.Name,
                UniqueID = user.UniqueID,
                AccountID = user.AccountID,
                Deleted = user.Deleted
            };
        }
        #endregion

        #region AxeStatusInCategModel

        /// <summary>
        /// Makes a new AxeStatusInCategModel from another of the same type by copying its thirteen
        /// scalar fields. Axe and Category are then set from the results of MapToAxeModel1 and
        /// MapToExpenseCategoryModel1, not from the source properties directly.
        /// </summary>
        public WcfEntity.AxeStatusInCategModel MapToAxeStatusInCategModel(WcfEntity.AxeStatusInCategModel axeStatusInCategModel)
        {
            // A null source returns null before any object is created.
            if (axeStatusInCategModel == null)
                return null;

            // The result starts from the parameterless constructor, and each assignment below
            // overwrites the default it left.
            var result = new WcfEntity.AxeStatusInCategModel();
            result.Amount = axeStatusInCategModel.Amount;
            result.AxeID = axeStatusInCategModel.AxeID;
            result.DefaultRebillableValue = axeStatusInCategModel.DefaultRebillableValue;
            result.DefaultValue = axeStatusInCategModel.DefaultValue;
            result.DeviseID = axeStatusInCategModel.DeviseID;
            result.ExpenseCategoryID = axeStatusInCategModel.ExpenseCategoryID;
            result.ForcedReimbursableValue = axeStatusInCategModel.ForcedReimbursableValue;
            result.ID = axeStatusInCategModel.ID;
            result.PrefillAxeValeurID = axeStatusInCategModel.PrefillAxeValeurID;
            result.PrefillType = axeStatusInCategModel.PrefillType;
            result.ShowGMapsAlert = axeStatusInCategModel.ShowGMapsAlert;
            result.Status = axeStatusInCategModel.Status;
            result.VisibleWithRights = axeStatusInCategModel.VisibleWithRights;

            // The helper is called only for a non-null Axe. A null Axe sets result.Axe to null
            // explicitly, overriding anything the constructor may have put there.
            if (axeStatusInCategModel.Axe != null)
                result.Axe = MapToAxeModel1(axeStatusInCategModel.Axe);
            else
                result.Axe = null;

            // Same pattern for Category: MapToExpenseCategoryModel1 receives only non-null values,
            // and a null source Category leaves result.Category null.
            if (axeStatusInCategModel.Category != null)
                result.Category = MapToExpenseCategoryModel1(axeStatusInCategModel.Category);
            else
                result.Category = null;

            // The returned object is a different instance from the input, so assigning to its
            // properties does not change axeStatusInCategModel.
            return result;
        }

        #endregion
    }
}
