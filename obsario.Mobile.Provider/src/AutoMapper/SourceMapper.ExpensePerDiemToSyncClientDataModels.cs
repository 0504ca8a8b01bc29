/*
 * Turns database entity objects for per diems, expense reports, validation steps and messages,
 * favourite trips, flat-rate deductions, languages, payment methods, roles, statuses and sync
 * client data into their model counterparts. Each single-entity method returns null for a null
 * entity; otherwise it builds a fresh model in an object initializer, where each listed model
 * property is assigned the entity property of the same name, with nothing computed or looked up.
 * Most entity types also have an overload over a sequence that projects it through LINQ Select.
 * The methods share no state, and callers need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Mobile.Provider.AutoMapper
{
    public partial class SourceMapper
    {
        #region ExpensePerDiem

        /// <summary>
        /// Maps a per diem header. A null entity gives a null model rather than an exception, so
        /// any caller that dereferences the result must check for null first.
        /// </summary>
        public Model.ExpensePerDiemModel MapToExpensePerDiemModel(DbEntities.ExpensePerDiem expensePerDiem)
        {
            // Without this guard, the first property read in the initializer below would throw
            // NullReferenceException.
            if (expensePerDiem == null)
            {
                return null;
            }

            // Only these eleven properties are assigned. Any other property on ExpensePerDiemModel
            // keeps whatever its construction gives it, so a column added to the entity reaches
            // the model only if a line is added here.
            var expensePerDiemModel = new Model.ExpensePerDiemModel()
            {
                AccountID = expensePerDiem.AccountID,
                AffectedUserID = expensePerDiem.AffectedUserID,
                CreationDate = expensePerDiem.CreationDate,
                CreationUserID = expensePerDiem.CreationUserID,
                Deleted = expensePerDiem.Deleted,
                HostPlaceID = expensePerDiem.HostPlaceID,
                HostPlaceInputName = expensePerDiem.HostPlaceInputName,
                ID = expensePerDiem.ID,
                Label = expensePerDiem.Label,
                PerDiemType = expensePerDiem.PerDiemType,
                UniqueID = expensePerDiem.UniqueID,
            };

            return expensePerDiemModel;
        }
        #endregion

        #region ExpensePerDiemExpense

        /// <summary>
        /// Maps the row that joins an expense to a per diem step. ExpenseID and
        /// ExpensePerDiemStepID are carried as raw IDs, and neither the expense nor the step is
        /// loaded or attached.
        /// </summary>
        public Model.ExpensePerDiemExpenseModel MapToExpensePerDiemExpenseModel(DbEntities.ExpensePerDiemExpense expensePerDiemExpense)
        {
            if (expensePerDiemExpense == null)
            {
                return null;
            }

            // AdditionalReimbursmentAmountCalculated and DeductionRatioLimit are values already
            // stored on the entity. They are assigned as they are and not recalculated, so the
            // model shows whatever the last stored calculation produced.
            var expensePerDiemExpenseModel = new Model.ExpensePerDiemExpenseModel()
            {
                AdditionalReimbursmentAmountCalculated = expensePerDiemExpense.AdditionalReimbursmentAmountCalculated,
                AdditionalReimbursmentVariableID = expensePerDiemExpense.AdditionalReimbursmentVariableID,
                DeductionRatioLimit = expensePerDiemExpense.DeductionRatioLimit,
                ExpenseID = expensePerDiemExpense.ExpenseID,
                ExpensePerDiemStepID = expensePerDiemExpense.ExpensePerDiemStepID,
                ID = expensePerDiemExpense.ID,
                UniqueID = expensePerDiemExpense.UniqueID,
            };

            return expensePerDiemExpenseModel;
        }

        /// <summary>
        /// Select receives the single-entity overload as a method group, and overload resolution
        /// picks the one whose parameter matches the element type. Mapping is deferred until
        /// enumeration, and each enumeration builds new model instances. A null sequence makes
        /// Select throw ArgumentNullException, while a null element becomes a null model in the
        /// output.
        /// </summary>
        public IEnumerable<Model.ExpensePerDiemExpenseModel> MapToExpensePerDiemExpenseModel(IEnumerable<DbEntities.ExpensePerDiemExpense> expensePerDiemExpenses)
        {
            // If expensePerDiemExpenses is itself a lazy query, that query also re-runs on every
            // enumeration of the result. Calling ToList once avoids both the repeated query and
            // the repeated mapping.
            return expensePerDiemExpenses.Select(MapToExpensePerDiemExpenseModel);
        }

        #endregion ExpensePerDiemExpense

        #region ExpensePerDiemStep

        /// <summary>
        /// Maps one step of a per diem trip. Latitude, Longitude, UtcOffset, Date and
        /// BorderCrossingDate pass through unchanged, so no time-zone shift or coordinate
        /// conversion happens here.
        /// </summary>
        public Model.ExpensePerDiemStepModel MapToExpensePerDiemStepModel(DbEntities.ExpensePerDiemStep expensePerDiemStep)
        {
            if (expensePerDiemStep == null)
            {
                return null;
            }

            // StepOrder is copied but not checked. Duplicate or missing order values reach the
            // model exactly as stored.
            var expensePerDiemStepModel = new Model.ExpensePerDiemStepModel()
            {
                AddressComponent = expensePerDiemStep.AddressComponent,
                BorderCrossingDate = expensePerDiemStep.BorderCrossingDate,
                Date = expensePerDiemStep.Date,
                ExpensePerDiemID = expensePerDiemStep.ExpensePerDiemID,
                ID = expensePerDiemStep.ID,
                Latitude = expensePerDiemStep.Latitude,
                Longitude = expensePerDiemStep.Longitude,
                PlaceID = expensePerDiemStep.PlaceID,
                PlaceLabel = expensePerDiemStep.PlaceLabel,
                StepOrder = expensePerDiemStep.StepOrder,
                UniqueID = expensePerDiemStep.UniqueID,
                UtcOffset = expensePerDiemStep.UtcOffset,
            };

            return expensePerDiemStepModel;
        }

        /// <summary>
        /// Output order follows input order, not StepOrder. For example, entities with StepOrder 2
        /// then 1 yield models with StepOrder 2 then 1, so a caller needing trip order must sort
        /// the source or the result.
        /// </summary>
        public IEnumerable<Model.ExpensePerDiemStepModel> MapToExpensePerDiemStepModel(IEnumerable<DbEntities.ExpensePerDiemStep> expensePerDiemSteps)
        {
            return expensePerDiemSteps.Select(MapToExpensePerDiemStepModel);
        }

        #endregion ExpensePerDiemStep

        #region ExpensePerDiemVariableAmount

        /// <summary>
        /// Maps a calculated variable amount. It is tied to its per diem expense through
        /// ExpensePerDiemExpenseID and to the rate through PerDiemAmountID, both kept as plain IDs.
        /// </summary>
        public Model.ExpensePerDiemVariableAmountModel MapToExpensePerDiemVariableAmountModel(DbEntities.ExpensePerDiemVariableAmount expensePerDiemVariableAmount)
        {
            if (expensePerDiemVariableAmount == null)
            {
                return null;
            }

            // AmountCalculated and DeductionCount are copied as stored. The mapper does not derive
            // one from the other or check them against the referenced PerDiemAmount.
            var expensePerDiemVariableAmountModel = new Model.ExpensePerDiemVariableAmountModel()
            {
                AmountCalculated = expensePerDiemVariableAmount.AmountCalculated,
                DeductionCount = expensePerDiemVariableAmount.DeductionCount,
                ExpensePerDiemExpenseID = expensePerDiemVariableAmount.ExpensePerDiemExpenseID,
                ID = expensePerDiemVariableAmount.ID,
                PerDiemAmountID = expensePerDiemVariableAmount.PerDiemAmountID,
                UniqueID = expensePerDiemVariableAmount.UniqueID,
            };

            return expensePerDiemVariableAmountModel;
        }

        /// <summary>
        /// Deferred like the other sequence overloads. A null element yields a null model, so a
        /// caller summing AmountCalculated over the result must skip nulls.
        /// </summary>
        public IEnumerable<Model.ExpensePerDiemVariableAmountModel> MapToExpensePerDiemVariableAmountModel(IEnumerable<DbEntities.ExpensePerDiemVariableAmount> expensePerDiemVariableAmounts)
        {
            return expensePerDiemVariableAmounts.Select(MapToExpensePerDiemVariableAmountModel);
        }
        #endregion ExpensePerDiemVariableAmount

        #region ExpenseReport

        /// <summary>
        /// Maps an expense report header with its fifteen listed properties. IsSyncError and
        /// Deleted are copied like any other value.
        /// </summary>
        public Model.ExpenseReportModel MapToExpenseReportModel(DbEntities.ExpenseReport expenseReport)
        {
            if (expenseReport == null)
            {
                return null;
            }

            // The Deleted flag is copied, not filtered on, so soft-deleted reports still produce
            // models unless the caller filters them out first.
            var expenseReportModel = new Model.ExpenseReportModel()
            {
                AffectedUserID = expenseReport.AffectedUserID,
                ApproveBeforeCheck = expenseReport.ApproveBeforeCheck,
                CompanyID = expenseReport.CompanyID,
                CreationDate = expenseReport.CreationDate,
                CreationUserID = expenseReport.CreationUserID,
                Deleted = expenseReport.Deleted,
                ExpenseReportAccountingID = expenseReport.ExpenseReportAccountingID,
                ExpenseReportTypeID = expenseReport.ExpenseReportTypeID,
                ID = expenseReport.ID,
                IsSyncError = expenseReport.IsSyncError,
                LastModificationDate = expenseReport.LastModificationDate,
                Name = expenseReport.Name,
                ReportNumber = expenseReport.ReportNumber,
                UniqueID = expenseReport.UniqueID,
                WorkflowID = expenseReport.WorkflowID,
            };

            return expenseReportModel;
        }

        /// <summary>
        /// Every report in the source is mapped, deleted or not, and in source order. Filtering or
        /// sorting belongs to the caller, before or after this call.
        /// </summary>
        public IEnumerable<Model.ExpenseReportModel> MapToExpenseReportModel(IEnumerable<DbEntities.ExpenseReport> expenseReports)
        {
            return expenseReports.Select(MapToExpenseReportModel);
        }
        #endregion ExpenseReport

        #region ExpenseReportValidationStep

        /// <summary>
        /// Maps one validation step of an expense report workflow. All twenty-eight listed
        /// properties are assigned straight across.
        /// </summary>
        public Model.ExpenseReportValidationStepModel MapToExpenseReportValidationStepModel(DbEntities.ExpenseReportValidationStep expenseReportValidationStep)
        {
            if (expenseReportValidationStep == null)
            {
                return null;
            }

            // IsActualStatus, IsNextStatus, IsFullyRejected and IsRecallFromUser are copied as
            // stored. Nothing here checks that they agree with each other or with StatusID, so
            // contradictory rows map without complaint.
            var expenseReportValidationStepModel = new Model.ExpenseReportValidationStepModel()
            {
                CommentFullyRejected = expenseReportValidationStep.CommentFullyRejected,
                CommentRecallFromUser = expenseReportValidationStep.CommentRecallFromUser,
                CommentTransfer = expenseReportValidationStep.CommentTransfer,
                CreationDate = expenseReportValidationStep.CreationDate,
                CreationUserID = expenseReportValidationStep.CreationUserID,
                Deleted = expenseReportValidationStep.Deleted,
                ExpenseReportID = expenseReportValidationStep.ExpenseReportID,
                HaveToBeValidatedBy = expenseReportValidationStep.HaveToBeValidatedBy,
                HaveToBeValidatedUserID = expenseReportValidationStep.HaveToBeValidatedUserID,
                ID = expenseReportValidationStep.ID,
                IsActualStatus = expenseReportValidationStep.IsActualStatus,
                IsAutomatic = expenseReportValidationStep.IsAutomatic,
                IsFullyRejected = expenseReportValidationStep.IsFullyRejected,
                IsNewWorkflow = expenseReportValidationStep.IsNewWorkflow,
                IsNextStatus = expenseReportValidationStep.IsNextStatus,
                IsRecallFromUser = expenseReportValidationStep.IsRecallFromUser,
                LastModificationDate = expenseReportValidationStep.LastModificationDate,
                MissionOrderConsideredExpiredDate = expenseReportValidationStep.MissionOrderConsideredExpiredDate,
                RealTransferUserID = expenseReportValidationStep.RealTransferUserID,
                RealValidationUserID = expenseReportValidationStep.RealValidationUserID,
                ReminderCount = expenseReportValidationStep.ReminderCount,
                ReminderDate = expenseReportValidationStep.ReminderDate,
                ReportConsideredPaidDate = expenseReportValidationStep.ReportConsideredPaidDate,
                StatusID = expenseReportValidationStep.StatusID,
                TransferUserID = expenseReportValidationStep.TransferUserID,
                UniqueID = expenseReportValidationStep.UniqueID,
                ValidationDate = expenseReportValidationStep.ValidationDate,
                ValidationUserID = expenseReportValidationStep.ValidationUserID,
            };

            return expenseReportValidationStepModel;
        }

        /// <summary>
        /// Steps come out in source order. Neither ValidationDate nor CreationDate is used to sort
        /// them, so a caller showing a timeline must order them itself.
        /// </summary>
        public IEnumerable<Model.ExpenseReportValidationStepModel> MapToExpenseReportValidationStepModel(IEnumerable<DbEntities.ExpenseReportValidationStep> expenseReportValidationSteps)
        {
            return expenseReportValidationSteps.Select(MapToExpenseReportValidationStepModel);
        }
        #endregion ExpenseReportValidationStep

        #region ExpenseValidationMessage

        /// <summary>
        /// Maps a validation message attached to an expense. TradCode and CategoryTradCode are
        /// passed on as codes, so turning them into display text happens elsewhere.
        /// </summary>
        public Model.ExpenseValidationMessageModel MapToExpenseValidationMessageModel(DbEntities.ExpenseValidationMessage expenseValidationMessage)
        {
            if (expenseValidationMessage == null)
            {
                return null;
            }

            // RuleUniqueID and Type are copied unchanged, and no rule lookup is done here.
            var expenseValidationMessageModel = new Model.ExpenseValidationMessageModel()
            {
                CategoryTradCode = expenseValidationMessage.CategoryTradCode,
                ExpenseID = expenseValidationMessage.ExpenseID,
                ID = expenseValidationMessage.ID,
                RuleUniqueID = expenseValidationMessage.RuleUniqueID,
                TradCode = expenseValidationMessage.TradCode,
                Type = expenseValidationMessage.Type
            };

            return expenseValidationMessageModel;
        }

        /// <summary>
        /// Each message maps independently. Its key/value parameters are not included and must be
        /// mapped separately through the ExpenseValidationMessageValue methods, then joined on
        /// ExpenseValidationMessageID.
        /// </summary>
        public IEnumerable<Model.ExpenseValidationMessageModel> MapToExpenseValidationMessageModel(IEnumerable<DbEntities.ExpenseValidationMessage> expenseValidationMessages)
        {
            return expenseValidationMessages.Select(MapToExpenseValidationMessageModel);
        }
        #endregion ExpenseValidationMessage

        #region ExpenseValidationMessageValue

        /// <summary>
        /// Maps one parameter of a validation message. IsTradCode marks whether Value is itself a
        /// code rather than literal text; the mapper copies it but does not act on it.
        /// </summary>
        public Model.ExpenseValidationMessageValueModel MapToExpenseValidationMessageValueModel(DbEntities.ExpenseValidationMessageValue expenseValidationMessageValue)
        {
            if (expenseValidationMessageValue == null)
            {
                return null;
            }

            // Only four properties are carried: the parent message ID, IsTradCode, Key and Value.
            // No identifier of the value row itself is read, so resulting models can be told apart
            // only by these four.
            var expenseValidationMessageValueModel = new Model.ExpenseValidationMessageValueModel()
            {
                ExpenseValidationMessageID = expenseValidationMessageValue.ExpenseValidationMessageID,
                IsTradCode = expenseValidationMessageValue.IsTradCode,
                Key = expenseValidationMessageValue.Key,
                Value = expenseValidationMessageValue.Value,
            };

            return expenseValidationMessageValueModel;
        }

        /// <summary>
        /// Duplicate keys under the same parent message are not merged. Each source element gives
        /// its own model, in source order.
        /// </summary>
        public IEnumerable<Model.ExpenseValidationMessageValueModel> MapToExpenseValidationMessageValueModel(IEnumerable<DbEntities.ExpenseValidationMessageValue> expenseValidationMessageValues)
        {
            return expenseValidationMessageValues.Select(MapToExpenseValidationMessageValueModel);
        }
        #endregion ExpenseValidationMessageValue

        #region FavTrip

        /// <summary>
        /// Maps a saved favourite trip. Distance, Departure, Arrival and Source are assigned
        /// unchanged, so no distance is recomputed from the endpoints.
        /// </summary>
        public Model.FavTripModel MapToFavTripModel(DbEntities.FavTrip favTrip)
        {
            if (favTrip == null)
            {
                return null;
            }

            // DocumentID and UserID are kept as IDs only. The mapper does not check that the trip
            // belongs to any particular user.
            var favTripModel = new Model.FavTripModel()
            {
                Arrival = favTrip.Arrival,
                CreationDate = favTrip.CreationDate,
                Deleted = favTrip.Deleted,
                Departure = favTrip.Departure,
                Distance = favTrip.Distance,
                DocumentID = favTrip.DocumentID,
                ID = favTrip.ID,
                LastModificationDate = favTrip.LastModificationDate,
                Name = favTrip.Name,
                Source = favTrip.Source,
                UniqueID = favTrip.UniqueID,
                UserID = favTrip.UserID,
            };

            return favTripModel;
        }

        /// <summary>
        /// Deleted favourite trips are included. The Deleted flag is copied onto each model, and
        /// filtering is left to the caller.
        /// </summary>
        public IEnumerable<Model.FavTripModel> MapToFavTripModel(IEnumerable<DbEntities.FavTrip> favTrips)
        {
            return favTrips.Select(MapToFavTripModel);
        }
        #endregion FavTrip

        #region FlatRateDeductionTemplate

        /// <summary>
        /// Maps a flat-rate deduction template header. Its dated amounts are not nested here; they
        /// are mapped by the FlatRateDeductionTemplateAmount methods and linked back through
        /// FlatRateDeductionTemplateID.
        /// </summary>
        public Model.FlatRateDeductionTemplateModel MapToFlatRateDeductionTemplateModel(DbEntities.FlatRateDeductionTemplate flatRateDeductionTemplate)
        {
            if (flatRateDeductionTemplate == null)
            {
                return null;
            }

            var flatRateDeductionTemplateModel = new Model.FlatRateDeductionTemplateModel()
            {
                AccountID = flatRateDeductionTemplate.AccountID,
                CreationDate = flatRateDeductionTemplate.CreationDate,
                Deleted = flatRateDeductionTemplate.Deleted,
                ID = flatRateDeductionTemplate.ID,
                Name = flatRateDeductionTemplate.Name,
                UniqueID = flatRateDeductionTemplate.UniqueID,
            };

            return flatRateDeductionTemplateModel;
        }
        #endregion FlatRateDeductionTemplate

        #region FlatRateDeductionTemplateAmount

        /// <summary>
        /// Maps one dated amount of a flat-rate deduction template. Amount and AppliesFrom are
        /// copied raw, and nothing decides which amount is in force on a given date.
        /// </summary>
        public Model.FlatRateDeductionTemplateAmountModel MapToFlatRateDeductionTemplateAmountModel(DbEntities.FlatRateDeductionTemplateAmount flatRateDeductionTemplateAmount)
        {
            if (flatRateDeductionTemplateAmount == null)
            {
                return null;
            }

            var flatRateDeductionTemplateAmountModel = new Model.FlatRateDeductionTemplateAmountModel()
            {
                Amount = flatRateDeductionTemplateAmount.Amount,
                AppliesFrom = flatRateDeductionTemplateAmount.AppliesFrom,
                FlatRateDeductionTemplateID = flatRateDeductionTemplateAmount.FlatRateDeductionTemplateID,
                ID = flatRateDeductionTemplateAmount.ID,
            };

            return flatRateDeductionTemplateAmountModel;
        }

        /// <summary>
        /// Amounts keep source order, and AppliesFrom is not used to sort them. To find the amount
        /// in force on a date, order by AppliesFrom and take the latest one on or before that date.
        /// </summary>
        public IEnumerable<Model.FlatRateDeductionTemplateAmountModel> MapToFlatRateDeductionTemplateAmountModel(IEnumerable<DbEntities.FlatRateDeductionTemplateAmount> flatRateDeductionTemplateAmounts)
        {
            return flatRateDeductionTemplateAmounts.Select(MapToFlatRateDeductionTemplateAmountModel);
        }
        #endregion FlatRateDeductionTemplateAmount

        #region Language

        /// <summary>
        /// Maps a language entry. Code, Flag and EstimatedCountryID are copied unchanged, and no
        /// culture object is built from Code.
        /// </summary>
        public Model.LanguageModel MapToLanguageModel(DbEntities.Language language)
        {
            if (language == null)
            {
                return null;
            }

            var languageModel = new Model.LanguageModel()
            {
                Code = language.Code,
                EstimatedCountryID = language.EstimatedCountryID,
                Flag = language.Flag,
                ID = language.ID,
                Name = language.Name,
                UniqueID = language.UniqueID,
            };

            return languageModel;
        }

        /// <summary>
        /// Deferred projection. A null element in languages maps to a null model, which a caller
        /// building a lookup by Code must skip.
        /// </summary>
        public IEnumerable<Model.LanguageModel> MapToLanguageModel(IEnumerable<DbEntities.Language> languages)
        {
            return languages.Select(MapToLanguageModel);
        }
        #endregion Language

        #region PaymentMethod

        /// <summary>
        /// Maps a payment method with its twenty-two listed properties. Every value, CardNumber
        /// included, is assigned unchanged.
        /// </summary>
        public Model.PaymentMethodModel MapToPaymentMethodModel(DbEntities.PaymentMethod paymentMethod)
        {
            if (paymentMethod == null)
            {
                return null;
            }

            // ValidityDateFrom and ValidityDateTo are copied, not compared with the current date,
            // so methods outside their validity window still map. Deleted and RestreintGrantings
            // are likewise carried as data only, with no filtering applied.
            var paymentMethodModel = new Model.PaymentMethodModel()
            {
                AccountToChargedWhenUnauthorizedExpense = paymentMethod.AccountToChargedWhenUnauthorizedExpense,
                AdditionalMatchingInfo = paymentMethod.AdditionalMatchingInfo,
                CardNumber = paymentMethod.CardNumber,
                CounterPartAccountCorp = paymentMethod.CounterPartAccountCorp,
                IsDebitingCompany = paymentMethod.IsDebitingCompany,
                IsPro = paymentMethod.IsPro,
                Type = paymentMethod.Type,
                ID = paymentMethod.ID,
                AxeID = paymentMethod.AxeID,
                Code = paymentMethod.Code,
                CreationDate = paymentMethod.CreationDate,
                CreationUserID = paymentMethod.CreationUserID,
                Deleted = paymentMethod.Deleted,
                ImpactRebillableValue = paymentMethod.ImpactRebillableValue,
                MakeCommentMandatory = paymentMethod.MakeCommentMandatory,
                ParentAxeValeurID = paymentMethod.ParentAxeValeurID,
                RestreintGrantings = paymentMethod.RestreintGrantings,
                TradCode = paymentMethod.TradCode,
                UniqueID = paymentMethod.UniqueID,
                UserCanChangeRebillable = paymentMethod.UserCanChangeRebillable,
                ValidityDateFrom = paymentMethod.ValidityDateFrom,
                ValidityDateTo = paymentMethod.ValidityDateTo,
            };

            return paymentMethodModel;
        }

        /// <summary>
        /// Deferred projection over paymentMethods. Expired, deleted or restricted methods all
        /// appear in the output, in source order.
        /// </summary>
        public IEnumerable<Model.PaymentMethodModel> MapToPaymentMethodModel(IEnumerable<DbEntities.PaymentMethod> paymentMethods)
        {
            return paymentMethods.Select(MapToPaymentMethodModel);
        }
        #endregion PaymentMethod

        #region PerDiem

        /// <summary>
        /// Maps a per diem rate definition. LastDayRatePriority and MultipleRegionSameDayPriority
        /// are copied raw, and no rate choice is made from them here.
        /// </summary>
        public Model.PerDiemModel MapToPerDiemModel(DbEntities.PerDiem perDiem)
        {
            if (perDiem == null)
            {
                return null;
            }

            // DeductionRatioLimit, DeviseID and CountryID pass through unchanged. Amounts are not
            // converted between currencies.
            var perDiemModel = new Model.PerDiemModel()
            {
                AccountID = perDiem.AccountID,
                AppliesFrom = perDiem.AppliesFrom,
                CountryID = perDiem.CountryID,
                DeductionRatioLimit = perDiem.DeductionRatioLimit,
                Deleted = perDiem.Deleted,
                DeviseID = perDiem.DeviseID,
                HostPlaceID = perDiem.HostPlaceID,
                HostPlaceInputName = perDiem.HostPlaceInputName,
                ID = perDiem.ID,
                LastDayRatePriority = perDiem.LastDayRatePriority,
                MultipleRegionSameDayPriority = perDiem.MultipleRegionSameDayPriority,
                Name = perDiem.Name,
                Type = perDiem.Type,
                UniqueID = perDiem.UniqueID,
                UpdateCode = perDiem.UpdateCode,
            };

            return perDiemModel;
        }
        #endregion PerDiem

        #region PerDiemAmount

        /// <summary>
        /// Maps one per diem amount. It links to a place through PerDiemPlaceID and to a variable
        /// through PerDiemVariableID, both copied as plain IDs.
        /// </summary>
        public Model.PerDiemAmountModel MapToPerDiemAmountModel(DbEntities.PerDiemAmount perDiemAmount)
        {
            if (perDiemAmount == null)
            {
                return null;
            }

            // IsTemplateValue is copied as stored. The mapper does not swap in a template amount
            // or compare Amount against one.
            var perDiemAmountModel = new Model.PerDiemAmountModel()
            {
                Amount = perDiemAmount.Amount,
                Deleted = perDiemAmount.Deleted,
                DeviseID = perDiemAmount.DeviseID,
                ID = perDiemAmount.ID,
                InputPlaceName = perDiemAmount.InputPlaceName,
                IsTemplateValue = perDiemAmount.IsTemplateValue,
                PerDiemPlaceID = perDiemAmount.PerDiemPlaceID,
                PerDiemVariableID = perDiemAmount.PerDiemVariableID,
                UniqueID = perDiemAmount.UniqueID,
            };

            return perDiemAmountModel;
        }

        /// <summary>
        /// Deferred projection over perDiemAmounts. Deleted amounts stay in the output, marked by
        /// their Deleted flag.
        /// </summary>
        public IEnumerable<Model.PerDiemAmountModel> MapToPerDiemAmountModel(IEnumerable<DbEntities.PerDiemAmount> perDiemAmounts)
        {
            return perDiemAmounts.Select(MapToPerDiemAmountModel);
        }
        #endregion PerDiemAmount

        #region PerDiemPlace

        /// <summary>
        /// Maps a per diem place. Name, ShortName and PlaceID are assigned as they are, with no
        /// place lookup.
        /// </summary>
        public Model.PerDiemPlaceModel MapToPerDiemPlaceModel(DbEntities.PerDiemPlace perDiemPlace)
        {
            if (perDiemPlace == null)
            {
                return null;
            }

            var perDiemPlaceModel = new Model.PerDiemPlaceModel()
            {
                ID = perDiemPlace.ID,
                Name = perDiemPlace.Name,
                PlaceID = perDiemPlace.PlaceID,
                ShortName = perDiemPlace.ShortName,
                UniqueID = perDiemPlace.UniqueID,
            };

            return perDiemPlaceModel;
        }

        /// <summary>
        /// Each place maps independently and in source order. Duplicate places are not merged.
        /// </summary>
        public IEnumerable<Model.PerDiemPlaceModel> MapToPerDiemPlaceModel(IEnumerable<DbEntities.PerDiemPlace> perDiemPlaces)
        {
            return perDiemPlaces.Select(MapToPerDiemPlaceModel);
        }
        #endregion PerDiemPlace

        #region PerDiemVariable

        /// <summary>
        /// Maps a per diem variable, the entity with the most rule settings in this mapper:
        /// thirty-three properties, all assigned directly.
        /// </summary>
        public Model.PerDiemVariableModel MapToPerDiemVariableModel(DbEntities.PerDiemVariable perDiemVariable)
        {
            if (perDiemVariable == null)
            {
                return null;
            }

            // Paired settings such as DeductionIsFixedAmount with DeductionFixedAmount and
            // DeductionPercentage are all copied. The mapper neither picks the applicable one nor
            // clears the other. IDs that point to other variables, such as
            // ApplyIfIsAppliedPerDiemVariableID, stay IDs and are not resolved.
            var perDiemVariableModel = new Model.PerDiemVariableModel()
            {
                AdditionalApplyOnPerDiemPlaceID = perDiemVariable.AdditionalApplyOnPerDiemPlaceID,
                AdditionalFixedAmount = perDiemVariable.AdditionalFixedAmount,
                AdditionalInputPlaceName = perDiemVariable.AdditionalInputPlaceName,
                AdditionalIsFixedAmount = perDiemVariable.AdditionalIsFixedAmount,
                AdditionalPercentage = perDiemVariable.AdditionalPercentage,
                ApplyIfIsAppliedPerDiemVariableID = perDiemVariable.ApplyIfIsAppliedPerDiemVariableID,
                ChargeAccount = perDiemVariable.ChargeAccount,
                Code = perDiemVariable.Code,
                DeductionApplyIfApplyPerDiemVariableID = perDiemVariable.DeductionApplyIfApplyPerDiemVariableID,
                DeductionDefaultDeducted = perDiemVariable.DeductionDefaultDeducted,
                DeductionFixedAmount = perDiemVariable.DeductionFixedAmount,
                DeductionIsFixedAmount = perDiemVariable.DeductionIsFixedAmount,
                DeductionIsRatioLimited = perDiemVariable.DeductionIsRatioLimited,
                DeductionPercentage = perDiemVariable.DeductionPercentage,
                Deleted = perDiemVariable.Deleted,
                ID = perDiemVariable.ID,
                Name = perDiemVariable.Name,
                PerDiemID = perDiemVariable.PerDiemID,
                RateAutomaticCalculationPercentage = perDiemVariable.RateAutomaticCalculationPercentage,
                RatesAndDeductionPerDiemVariableID = perDiemVariable.RatesAndDeductionPerDiemVariableID,
                RatesApplyOnlyOnFirstDay = perDiemVariable.RatesApplyOnlyOnFirstDay,
                RatesApplyOnlyOnLastDay = perDiemVariable.RatesApplyOnlyOnLastDay,
                RatesApplyPlaceType = perDiemVariable.RatesApplyPlaceType,
                RatesDailyMinimumLast = perDiemVariable.RatesDailyMinimumLast,
                RatesGlobalTripMinimumLast = perDiemVariable.RatesGlobalTripMinimumLast,
                RatesSingleTripMinimumLast = perDiemVariable.RatesSingleTripMinimumLast,
                RatesWillNotApplyIfBiggerRateApplies = perDiemVariable.RatesWillNotApplyIfBiggerRateApplies,
                RatesWillNotApplyIfFirstOrLastDayRateApplies = perDiemVariable.RatesWillNotApplyIfFirstOrLastDayRateApplies,
                SpecificCode = perDiemVariable.SpecificCode,
                SpecificType = perDiemVariable.SpecificType,
                TradCode = perDiemVariable.TradCode,
                Type = perDiemVariable.Type,
                UniqueID = perDiemVariable.UniqueID,
            };

            return perDiemVariableModel;
        }

        /// <summary>
        /// Variables that refer to each other by ID map separately. To follow
        /// ApplyIfIsAppliedPerDiemVariableID, a caller must look the target up among the results by
        /// ID.
        /// </summary>
        public IEnumerable<Model.PerDiemVariableModel> MapToPerDiemVariableModel(IEnumerable<DbEntities.PerDiemVariable> perDiemVariables)
        {
            return perDiemVariables.Select(MapToPerDiemVariableModel);
        }
        #endregion PerDiemVariable

        #region Role

        /// <summary>
        /// Maps a role with its twenty-seven Can flags and its audit fields. Enabled is copied but
        /// not applied, so a disabled role still yields a model whose Can flags read as stored.
        /// </summary>
        public Model.RoleModel MapToRoleModel(DbEntities.Role role)
        {
            if (role == null)
            {
                return null;
            }

            // The flags are copied one by one and not combined. CanApprove and
            // CanApproveMissionOrder, for example, remain independent values on the model.
            var roleModel = new Model.RoleModel()
            {
                AccountID = role.AccountID,
                CanAccessInvoicesDataAnalysis = role.CanAccessInvoicesDataAnalysis,
                CanAccessIssuedCards = role.CanAccessIssuedCards,
                CanAccessIssuedCardsBalanceAccounts = role.CanAccessIssuedCardsBalanceAccounts,
                CanAccessIssuedCardsTransactions = role.CanAccessIssuedCardsTransactions,
                CanAddMissionOrder = role.CanAddMissionOrder,
                CanAddOBSARIO = role.CanAddOBSARIO,
                CanAddProviderInvoice = role.CanAddProviderInvoice,
                CanAddPurchaseRequest = role.CanAddPurchaseRequest,
                CanAdministrateAccount = role.CanAdministrateAccount,
                CanApprove = role.CanApprove,
                CanApproveMissionOrder = role.CanApproveMissionOrder,
                CanApproveProviderInvoice = role.CanApproveProviderInvoice,
                CanApprovePurchaseRequest = role.CanApprovePurchaseRequest,
                CanComptabiliser = role.CanComptabiliser,
                CanComptabiliserMissionOrder = role.CanComptabiliserMissionOrder,
                CanComptabiliserProviderInvoice = role.CanComptabiliserProviderInvoice,
                CanDefineSettings = role.CanDefineSettings,
                CanDefineSupplierInvoiceSettings = role.CanDefineSupplierInvoiceSettings,
                CanDeleteSupplierInvoice = role.CanDeleteSupplierInvoice,
                CanHandleExchangeRate = role.CanHandleExchangeRate,
                CanManageDisputeSupplierInvoice = role.CanManageDisputeSupplierInvoice,
                CanManageIssuedCards = role.CanManageIssuedCards,
                CanReadOnlySupplierInvoice = role.CanReadOnlySupplierInvoice,
                CanUseReporting = role.CanUseReporting,
                CanValidate = role.CanValidate,
                CanValidateMissionOrder = role.CanValidateMissionOrder,
                CanValidateProviderInvoice = role.CanValidateProviderInvoice,
                CreationDate = role.CreationDate,
                Enabled = role.Enabled,
                ID = role.ID,
                LastModifDate = role.LastModifDate,
                LastModifUserID = role.LastModifUserID,
                TradCode = role.TradCode,
                UniqueID = role.UniqueID,
            };

            return roleModel;
        }

        /// <summary>
        /// Deferred projection over roles. Permission rows are not attached; they come from the
        /// RolePermission methods and join on RoleID.
        /// </summary>
        public IEnumerable<Model.RoleModel> MapToRoleModel(IEnumerable<DbEntities.Role> roles)
        {
            return roles.Select(MapToRoleModel);
        }
        #endregion Role

        #region RolePermission

        /// <summary>
        /// Maps one permission row of a role. Permission and PermissionGroup are copied as stored,
        /// and RoleID links the row back to its role.
        /// </summary>
        public Model.RolePermissionModel MapToRolePermissionModel(DbEntities.RolePermission rolePermission)
        {
            if (rolePermission == null)
            {
                return null;
            }

            var rolePermissionModel = new Model.RolePermissionModel()
            {
                ID = rolePermission.ID,
                Permission = rolePermission.Permission,
                PermissionGroup = rolePermission.PermissionGroup,
                RoleID = rolePermission.RoleID,
            };

            return rolePermissionModel;
        }

        /// <summary>
        /// Rows of the same role are not grouped. A caller wanting permissions per role must group
        /// the output by RoleID.
        /// </summary>
        public IEnumerable<Model.RolePermissionModel> MapToRolePermissionModel(IEnumerable<DbEntities.RolePermission> rolePermissions)
        {
            return rolePermissions.Select(MapToRolePermissionModel);
        }
        #endregion RolePermission

        #region Status

        /// <summary>
        /// Maps a status definition. Color, Code, TradCode and TimelineTradCode are copied
        /// unchanged, so resolving display text or colour happens outside this method.
        /// </summary>
        public Model.StatusModel MapToStatusModel(DbEntities.Status status)
        {
            if (status == null)
            {
                return null;
            }

            var statusModel = new Model.StatusModel()
            {
                AccountID = status.AccountID,
                Color = status.Color,
                ID = status.ID,
                IsCorpoAndMore = status.IsCorpoAndMore,
                TimelineTradCode = status. TimelineTradCode,
                TradCode = status.TradCode,
                UniqueID = status.UniqueID,
                Code = status.Code,
            };

            return statusModel;
        }

        /// <summary>
        /// Deferred projection over statuses. A null element gives a null model.
        /// </summary>
        public IEnumerable<Model.StatusModel> MapToStatusModel(IEnumerable<DbEntities.Status> statuses)
        {
            return statuses.Select(MapToStatusModel);
        }
        #endregion Status

        #region SyncClientData

        /// <summary>
        /// Maps a queued sync record. ClassName, MethodName and Parameters are copied as raw
        /// values, and nothing here parses Parameters or invokes the named method.
        /// </summary>
        public Model.SyncClientDataModel MapToSyncClientDataModel(DbEntities.SyncClientData syncClientData)
        {
            if (syncClientData == null)
            {
                return null;
            }

            // MobileDeviceID and InsertionDate are kept as plain values. The mapper does not
            // filter records by device.
            var syncClientDataModel = new Model.SyncClientDataModel()
            {
                ClassName = syncClientData.ClassName,
                ID = syncClientData.ID,
                InsertionDate = syncClientData.InsertionDate,
                MethodName = syncClientData.MethodName,
                MobileDeviceID = syncClientData.MobileDeviceID,
                Parameters = syncClientData.Parameters,
            };

            return syncClientDataModel;
        }

        /// <summary>
        /// Results follow source order, not InsertionDate. Any processing that depends on insertion
        /// order must sort the source or the output first.
        /// </summary>
        public IEnumerable<Model.SyncClientDataModel> MapToSyncClientDataModel(IEnumerable<DbEntities.SyncClientData> syncClientData)
        {
            return syncClientData.Select(MapToSyncClientDataModel);
        }
        #endregion SyncClientData
    }
}
