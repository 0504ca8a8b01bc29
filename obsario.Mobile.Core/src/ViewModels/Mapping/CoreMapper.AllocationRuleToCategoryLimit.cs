/*
 * Builds fresh copies of domain model objects: each method takes an instance and returns a new
 * instance of the same type with its values carried over. Plain values are assigned straight
 * across. Nested models and collections are passed to the matching mapper, so a nested graph is
 * rebuilt level by level. Each MapToListOf method wraps a single-item mapper: it sizes a new list
 * from the source count and maps the elements in enumeration order. Some single-item mappers
 * return null for a null input and others read the input at once, so every nested call here is
 * either guarded by a null check or goes to a null-safe mapper.
 */
namespace obsario.Mobile.Core.ViewModels.Mapping
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using obsario.Model;

    public static partial class CoreMapper
    {
        #region Private Methods

        /// <summary>
        /// Copies an allocation rule into a new instance. There is no null guard: the initializer
        /// reads source.AccountID first, so a null source raises NullReferenceException and the
        /// caller must pass a non-null rule. The initializer takes over the plain values. The five
        /// reference members after it are each rebuilt through their own mapper only when the
        /// source has them.
        /// </summary>
        private static AccountingAllocationRuleModel MapToAccountingAllocationRuleModel(AccountingAllocationRuleModel source)
        {
            // Each `x == null ? null : x` form gives exactly the value a plain assignment would,
            // so the copy holds the same value the source holds and nothing is duplicated on that
            // path. A null stays null and a non-null value passes through unchanged.
            var accountingAllocationRuleModel = new AccountingAllocationRuleModel
            {
                AccountID = source.AccountID,
                AllocationPercentage = source.AllocationPercentage,
                AmountLimit = source.AmountLimit,
                Deleted = source.Deleted,
                Enabled = source.Enabled,
                ExcludeExpensesByAxe = source.ExcludeExpensesByAxe,
                Id = source.Id,
                Name = source.Name == null ? null : source.Name,
                OverageAccount = source.OverageAccount == null ? null : source.OverageAccount,
                OverageMessageTradCode = source.OverageMessageTradCode == null ? null : source.OverageMessageTradCode,
                SplitExpensesOnInternalGuests = source.SplitExpensesOnInternalGuests,
                VaryAmountsByAxe = source.VaryAmountsByAxe,
                PeriodType = source.PeriodType,
                AllocationType = source.AllocationType
            };
            // Every nested member follows one pattern: when set, it is rebuilt by its matching
            // mapper, and when null, the copy gets null too. The explicit null in the else branch
            // keeps the copy matching the source whatever value the constructor may have given the
            // property.
            if (source.Account != null)
            {
                accountingAllocationRuleModel.Account = MapToAccountModel(source.Account);
            }
            else
            {
                accountingAllocationRuleModel.Account = null;
            }
            // Expenses goes through MapToListOfExpenseModel1, a separate helper from the list
            // mappers in this class. The list mappers shown here read source.Count at once, so a
            // null collection must not reach them, and that is why each call sits behind a null
            // check.
            if (source.Expenses != null)
            {
                accountingAllocationRuleModel.Expenses = MapToListOfExpenseModel1(source.Expenses);
            }
            else
            {
                accountingAllocationRuleModel.Expenses = null;
            }
            if (source.AccountingAllocationRulesExpenseCategories != null)
            {
                accountingAllocationRuleModel.AccountingAllocationRulesExpenseCategories = MapToListOfAccountingAllocationRulesExpenseCategoryModel(source.AccountingAllocationRulesExpenseCategories);
            }
            else
            {
                accountingAllocationRuleModel.AccountingAllocationRulesExpenseCategories = null;
            }
            if (source.AccountingAllocationRulesExpenseReportTypes != null)
            {
                accountingAllocationRuleModel.AccountingAllocationRulesExpenseReportTypes = MapToListOfAccountingAllocationRulesExpenseReportTypeModel(source.AccountingAllocationRulesExpenseReportTypes);
            }
            else
            {
                accountingAllocationRuleModel.AccountingAllocationRulesExpenseReportTypes = null;
            }
            // Variation rules are copied last. Like the category and report-type links above, a
            // null source collection stays null rather than becoming an empty list, so code
            // reading the copy can still tell an absent collection from an empty one.
            if (source.AccountingAllocationVariationRules != null)
            {
                accountingAllocationRuleModel.AccountingAllocationVariationRules = MapToListOfAccountingAllocationVariationRuleModel(source.AccountingAllocationVariationRules);
            }
            else
            {
                accountingAllocationRuleModel.AccountingAllocationVariationRules = null;
            }
            return accountingAllocationRuleModel;
        }

        /// <summary>
        /// Copies an axe status entry for a category and returns null for a null input, so the list
        /// mapper below can pass elements straight through. The initializer takes over the plain
        /// values, and the Axe and Category objects are rebuilt by their own mappers only when
        /// present.
        /// </summary>
        private static AxeStatusInCategModel MapToAxeStatusInCategModel(AxeStatusInCategModel source)
        {
            // The early null exit is what lets a null element inside a collection come out as a
            // null entry instead of throwing.
            if (source == null)
            {
                return null;
            }
            var axeStatusInCategModel = new AxeStatusInCategModel
            {
                Amount = source.Amount,
                AxeID = source.AxeID,
                DefaultRebillableValue = source.DefaultRebillableValue,
                DefaultValue = source.DefaultValue == null ? null : source.DefaultValue,
                DeviseID = source.DeviseID,
                ExpenseCategoryID = source.ExpenseCategoryID,
                ForcedReimbursableValue = source.ForcedReimbursableValue,
                ID = source.ID,
                PrefillAxeValeurID = source.PrefillAxeValeurID,
                PrefillType = source.PrefillType == null ? null : source.PrefillType,
                ShowGMapsAlert = source.ShowGMapsAlert,
                Status = source.Status == null ? null : source.Status,
                VisibleWithRights = source.VisibleWithRights == null ? null : source.VisibleWithRights
            };
            if (source.Axe != null)
            {
                axeStatusInCategModel.Axe = MapToAxeModel(source.Axe);
            }
            else
            {
                axeStatusInCategModel.Axe = null;
            }
            // Category is a nested object and is rebuilt separately. ExpenseCategoryID in the
            // initializer is copied as a plain value whether or not the Category object is
            // present, so the key survives even when the object is not loaded.
            if (source.Category != null)
            {
                axeStatusInCategModel.Category = MapToExpenseCategoryModel(source.Category);
            }
            else
            {
                axeStatusInCategModel.Category = null;
            }
            return axeStatusInCategModel;
        }

        /// <summary>
        /// Maps a collection element by element into a new list. The source must be non-null
        /// because Count is read first. Capacity equals the source count, so the list never grows
        /// while filling, and the order follows the source enumerator. Example: a source of [a,
        /// null, b] gives a three-entry list [copy of a, null, copy of b], because the element
        /// mapper returns null for null.
        /// </summary>
        private static List<AxeStatusInCategModel> MapToListOfAxeStatusInCategModel(IReadOnlyCollection<AxeStatusInCategModel> source)
        {
            var list = new List<AxeStatusInCategModel>(source.Count);
            // The using declaration disposes the enumerator when the method returns, including
            // when an element mapper throws partway through the loop.
            using var enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                list.Add(MapToAxeStatusInCategModel(enumerator.Current));
            }
            return list;
        }

        /// <summary>
        /// Copies an axe value and returns null for a null input.
        /// MapToExportAccountingAnalyticGroupPercentageModel relies on this by calling it without a
        /// check of its own. Most fields go across in the initializer. Grantings and the
        /// repartition list are rebuilt only when present, and the remaining plain values are set
        /// after them.
        /// </summary>
        private static AxeValeurModel MapToAxeValeurModel(AxeValeurModel source)
        {
            if (source == null)
            {
                return null;
            }
            var axeValeurModel = new AxeValeurModel
            {
                AxeID = source.AxeID,
                Code = source.Code == null ? null : source.Code,
                CreationDate = source.CreationDate,
                CreationUserID = source.CreationUserID,
                Deleted = source.Deleted,
                ID = source.ID,
                ImpactRebillableValue = source.ImpactRebillableValue == null ? null : source.ImpactRebillableValue,
                MakeCommentMandatory = source.MakeCommentMandatory,
                ParentAxeValeurID = source.ParentAxeValeurID,
                RestreintGrantings = source.RestreintGrantings,
                TradCode = source.TradCode == null ? null : source.TradCode,
                UniqueID = source.UniqueID == null ? null : source.UniqueID,
                UserCanChangeRebillable = source.UserCanChangeRebillable,
                ValidityDateFrom = source.ValidityDateFrom,
                ValidityDateTo = source.ValidityDateTo,
                Name = source.Name == null ? null : source.Name,
                ParentTradCode = source.ParentTradCode == null ? null : source.ParentTradCode,
                ParentCode = source.ParentCode == null ? null : source.ParentCode,
                CreatedBy = source.CreatedBy == null ? null : source.CreatedBy
            };
            if (source.Grantings != null)
            {
                axeValeurModel.Grantings = MapToListOfGrantingsModel(source.Grantings);
            }
            else
            {
                axeValeurModel.Grantings = null;
            }
            // HasRepartition is copied as-is and not derived from Repartition. A copy therefore
            // keeps whatever the source flag says, even when the list is null or empty.
            axeValeurModel.HasRepartition = source.HasRepartition;
            if (source.Repartition != null)
            {
                axeValeurModel.Repartition = MapToListOfExportAccountingAnalyticGroupModel(source.Repartition);
            }
            else
            {
                axeValeurModel.Repartition = null;
            }
            // ExtraLabel and ClientAddress are taken over after the collections. As in the
            // initializer, the conditional yields the same value as the source.
            axeValeurModel.ExtraLabel = source.ExtraLabel == null ? null : source.ExtraLabel;
            axeValeurModel.ClientAddress = source.ClientAddress == null ? null : source.ClientAddress;
            return axeValeurModel;
        }

        /// <summary>
        /// Same shape as the other list mappers: a pre-sized list with one mapped entry per source
        /// element in enumeration order, and null elements kept as null entries. An empty source
        /// yields an empty list. A null source throws when Count is read.
        /// </summary>
        private static List<AxeValeurModel> MapToListOfAxeValeurModel(IReadOnlyCollection<AxeValeurModel> source)
        {
            var list = new List<AxeValeurModel>(source.Count);
            using var enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                list.Add(MapToAxeValeurModel(enumerator.Current));
            }
            return list;
        }

        /// <summary>
        /// Copies a user model. Unlike the null-safe mappers, it reads source immediately, so a
        /// null user throws NullReferenceException and callers must check first. The initializer
        /// takes over identity, contact, banking, preference and notification values unchanged. The
        /// members after it handle the role, entity lists, prefill and parameter lists, payload
        /// lists and scheduled changes.
        /// </summary>
        private static UserModel MapToUserModel(UserModel source)
        {
            // Every value in this initializer, including Password and SecuritySalt, is carried
            // over as it stands. The copy holds the same values as the source and nothing is
            // transformed or recomputed.
            var userModel = new UserModel
            {
                AccountingAuxiliaryAccount = source.AccountingAuxiliaryAccount == null ? null : source.AccountingAuxiliaryAccount,
                AccountNumber = source.AccountNumber == null ? null : source.AccountNumber,
                ActivationDate = source.ActivationDate,
                ApprovalExempted = source.ApprovalExempted,
                AvatarID = source.AvatarID == null ? null : source.AvatarID,
                BankName = source.BankName == null ? null : source.BankName,
                CanCreatePersonnalCar = source.CanCreatePersonnalCar,
                CanDefineHisAnalytics = source.CanDefineHisAnalytics == null ? null : source.CanDefineHisAnalytics,
                CanRaiseLimitAmountCards = source.CanRaiseLimitAmountCards,
                CanRaiseLimits = source.CanRaiseLimits,
                CompanyID = source.CompanyID,
                CPAccountForProNonReimbursable = source.CPAccountForProNonReimbursable == null ? null : source.CPAccountForProNonReimbursable,
                CreationDate = source.CreationDate,
                Culture = source.Culture == null ? null : source.Culture,
                CurrencyBeforeAmount = source.CurrencyBeforeAmount,
                DateFormatID = source.DateFormatID,
                DefaultCostCenterID = source.DefaultCostCenterID,
                DefaultExpenseReportTypeID = source.DefaultExpenseReportTypeID,
                DefaultReceiptSize = source.DefaultReceiptSize == null ? null : source.DefaultReceiptSize,
                DeviseID = source.DeviseID,
                DistanceMeasureIsKm = source.DistanceMeasureIsKm,
                EmailWhenManagerApproves = source.EmailWhenManagerApproves,
                EmailWhenManagerRejects = source.EmailWhenManagerRejects,
                EmailWhenNDFPayed = source.EmailWhenNDFPayed,
                EmailWhenNDFSubmited = source.EmailWhenNDFSubmited,
                EmailWhenNeedToAccountNDF = source.EmailWhenNeedToAccountNDF,
                EmailWhenNeedToApproveNDF = source.EmailWhenNeedToApproveNDF,
                EmailWhenNeedToVerifyNDF = source.EmailWhenNeedToVerifyNDF,
                EmployeeNumber = source.EmployeeNumber == null ? null : source.EmployeeNumber,
                FirstName = source.FirstName == null ? null : source.FirstName,
                GeneratedMail = source.GeneratedMail,
                GotCompanyCard = source.GotCompanyCard,
                GotProPayment = source.GotProPayment,
                GotTicketRestaurant = source.GotTicketRestaurant,
                HomeAddress = source.HomeAddress == null ? null : source.HomeAddress,
                HomeLat = source.HomeLat,
                HomeLng = source.HomeLng,
                HomePlaceID = source.HomePlaceID == null ? null : source.HomePlaceID,
                HomeWorkDistance = source.HomeWorkDistance,
                InvalidMail = source.InvalidMail,
                JobTitle = source.JobTitle == null ? null : source.JobTitle,
                GalratixID = source.GalratixID,
                LastAccessTime = source.LastAccessTime,
                LastName = source.LastName == null ? null : source.LastName,
                Login = source.Login == null ? null : source.Login,
                Mail = source.Mail == null ? null : source.Mail,
                ManagerID = source.ManagerID,
                MaxLimitAmountCards = source.MaxLimitAmountCards,
                NeedPasswordReset = source.NeedPasswordReset,
                Password = source.Password == null ? null : source.Password,
                PersonnalCarHaveToBeapproved = source.PersonnalCarHaveToBeapproved,
                PhoneNumberMobile = source.PhoneNumberMobile == null ? null : source.PhoneNumberMobile,
                PhoneNumberPro = source.PhoneNumberPro == null ? null : source.PhoneNumberPro,
                PreFillCurrency = source.PreFillCurrency,
                RefundType = source.RefundType == null ? null : source.RefundType,
                RemoveHomeWorkDistance = source.RemoveHomeWorkDistance,
                RoleID = source.RoleID,
                RoutingNumber = source.RoutingNumber == null ? null : source.RoutingNumber,
                SecuritySalt = source.SecuritySalt == null ? null : source.SecuritySalt,
                State = source.State == null ? null : source.State,
                SwiftOrBic = source.SwiftOrBic == null ? null : source.SwiftOrBic,
                TaxpayerIdentificationNumber = source.TaxpayerIdentificationNumber == null ? null : source.TaxpayerIdentificationNumber,
                UserProfileID = source.UserProfileID,
                VolumeMeasureIsLiter = source.VolumeMeasureIsLiter,
                VolumeMeasureUnit = source.VolumeMeasureUnit == null ? null : source.VolumeMeasureUnit,
                WorkAddress = source.WorkAddress == null ? null : source.WorkAddress,
                WorkLat = source.WorkLat,
                WorkLng = source.WorkLng,
                WorkPlaceID = source.WorkPlaceID == null ? null : source.WorkPlaceID,
                ID = source.ID,
                Name = source.Name == null ? null : source.Name,
                UniqueID = source.UniqueID == null ? null : source.UniqueID,
                AccountID = source.AccountID,
                Deleted = source.Deleted
            };
            // UserRole is rebuilt through MapToRoleModel only when set. RoleID in the initializer
            // is copied separately, so the ID and the nested role are not checked against each
            // other.
            if (source.UserRole != null)
            {
                userModel.UserRole = MapToRoleModel(source.UserRole);
            }
            else
            {
                userModel.UserRole = null;
            }
            // ParentEntities is copied with LINQ ToList rather than through a mapper. ToList
            // builds a new List holding the same elements in the same order, and an empty source
            // gives an empty list.
            if (source.ParentEntities != null)
            {
                userModel.ParentEntities = source.ParentEntities.ToList();
            }
            else
            {
                userModel.ParentEntities = null;
            }
            // ParentEntitiesCode uses MapToListOfString, while AddToPayload and
            // ExcludeFromJsonResult below use MapToListOfString1. These are separate helpers, so
            // changing one does not change how the other lists are copied.
            if (source.ParentEntitiesCode != null)
            {
                userModel.ParentEntitiesCode = MapToListOfString(source.ParentEntitiesCode);
            }
            else
            {
                userModel.ParentEntitiesCode = null;
            }
            userModel.ManagerMail = source.ManagerMail == null ? null : source.ManagerMail;
            // The prefill and parameter lists each go through their own list mapper and stay null
            // when the source has none.
            if (source.AxesPreFill != null)
            {
                userModel.AxesPreFill = MapToListOfAxePreFillModel(source.AxesPreFill);
            }
            else
            {
                userModel.AxesPreFill = null;
            }
            if (source.UserParameters != null)
            {
                userModel.UserParameters = MapToListOfUserParameterModel(source.UserParameters);
            }
            else
            {
                userModel.UserParameters = null;
            }
            // These three flags are plain value copies placed between the list members.
            userModel.CanManageAllCompanies = source.CanManageAllCompanies;
            userModel.AuditActiveUser = source.AuditActiveUser;
            userModel.AuditUserActions = source.AuditUserActions;
            if (source.AddToPayload != null)
            {
                userModel.AddToPayload = MapToListOfString1(source.AddToPayload);
            }
            else
            {
                userModel.AddToPayload = null;
            }
            if (source.ExcludeFromJsonResult != null)
            {
                userModel.ExcludeFromJsonResult = MapToListOfString1(source.ExcludeFromJsonResult);
            }
            else
            {
                userModel.ExcludeFromJsonResult = null;
            }
            // Payload is assigned as-is, apart from AddToPayload and ExcludeFromJsonResult. The
            // copy does not rebuild it from those two lists.
            userModel.Payload = source.Payload == null ? null : source.Payload;
            userModel.UseSsoAuthMode = source.UseSsoAuthMode;
            userModel.HasAdvancePaymentManualAffected = source.HasAdvancePaymentManualAffected;
            userModel.HasAdvancePaymentManualHybridTimeout = source.HasAdvancePaymentManualHybridTimeout;
            // Pending company and profile changes are each rebuilt by their own mapper only when
            // present. HasCompanyChanged between them is a plain flag copy and is not derived from
            // ScheduledCompanyChange.
            if (source.ScheduledCompanyChange != null)
            {
                userModel.ScheduledCompanyChange = MapToUserCompanyChangeModel(source.ScheduledCompanyChange);
            }
            else
            {
                userModel.ScheduledCompanyChange = null;
            }
            userModel.HasCompanyChanged = source.HasCompanyChanged;
            if (source.ScheduledProfileChange != null)
            {
                userModel.ScheduledProfileChange = MapToUserProfileChangeModel(source.ScheduledProfileChange);
            }
            else
            {
                userModel.ScheduledProfileChange = null;
            }
            return userModel;
        }

        /// <summary>
        /// Copies one percentage entry of an analytic group and returns null for a null input.
        /// AxeValeur is mapped inline without a guard because MapToAxeValeurModel itself returns
        /// null for null, so an entry with no axe value yields a copy whose AxeValeur is null.
        /// AxeValeurID is copied separately and is not checked against the nested object.
        /// </summary>
        private static ExportAccountingAnalyticGroupPercentageModel MapToExportAccountingAnalyticGroupPercentageModel(ExportAccountingAnalyticGroupPercentageModel source)
        {
            if (source == null)
            {
                return null;
            }
            return new ExportAccountingAnalyticGroupPercentageModel
            {
                AxeValeurID = source.AxeValeurID,
                ExportAccountingAnalyticGroupID = source.ExportAccountingAnalyticGroupID,
                ID = source.ID,
                Percentage = source.Percentage,
                Name = source.Name == null ? null : source.Name,
                Code = source.Code == null ? null : source.Code,
                AxeValeur = MapToAxeValeurModel(source.AxeValeur)
            };
        }

        /// <summary>
        /// Pre-sized list mapper over the percentage entries. Order and count match the source,
        /// null elements become null entries, and a null source throws on Count.
        /// </summary>
        private static List<ExportAccountingAnalyticGroupPercentageModel> MapToListOfExportAccountingAnalyticGroupPercentageModel(IReadOnlyCollection<ExportAccountingAnalyticGroupPercentageModel> source)
        {
            var list = new List<ExportAccountingAnalyticGroupPercentageModel>(source.Count);
            using var enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                list.Add(MapToExportAccountingAnalyticGroupPercentageModel(enumerator.Current));
            }
            return list;
        }

        /// <summary>
        /// Copies one validation step of an expense report and returns null for a null input.
        /// Dates, flags, user IDs and comments go across unchanged. The status and the three user
        /// links are rebuilt only when present.
        /// </summary>
        private static ExpenseReportValidationStepModel MapToExpenseReportValidationStepModel(ExpenseReportValidationStepModel source)
        {
            if (source == null)
            {
                return null;
            }
            var expenseReportValidationStepModel = new ExpenseReportValidationStepModel
            {
                CommentFullyRejected = source.CommentFullyRejected == null ? null : source.CommentFullyRejected,
                CommentRecallFromUser = source.CommentRecallFromUser == null ? null : source.CommentRecallFromUser,
                CommentTransfer = source.CommentTransfer == null ? null : source.CommentTransfer,
                CreationDate = source.CreationDate,
                CreationUserID = source.CreationUserID,
                Deleted = source.Deleted,
                ExpenseReportID = source.ExpenseReportID,
                HaveToBeValidatedBy = source.HaveToBeValidatedBy == null ? null : source.HaveToBeValidatedBy,
                HaveToBeValidatedUserID = source.HaveToBeValidatedUserID,
                ID = source.ID,
                IsActualStatus = source.IsActualStatus,
                IsAutomatic = source.IsAutomatic,
                IsFullyRejected = source.IsFullyRejected,
                IsNewWorkflow = source.IsNewWorkflow,
                IsNextStatus = source.IsNextStatus,
                IsRecallFromUser = source.IsRecallFromUser,
                LastModificationDate = source.LastModificationDate,
                MissionOrderConsideredExpiredDate = source.MissionOrderConsideredExpiredDate,
                RealTransferUserID = source.RealTransferUserID,
                RealValidationUserID = source.RealValidationUserID,
                ReminderCount = source.ReminderCount,
                ReminderDate = source.ReminderDate,
                ReportConsideredPaidDate = source.ReportConsideredPaidDate,
                StatusID = source.StatusID,
                TransferUserID = source.TransferUserID,
                UniqueID = source.UniqueID == null ? null : source.UniqueID,
                ValidationDate = source.ValidationDate,
                ValidationUserID = source.ValidationUserID
            };
            if (source.Status != null)
            {
                expenseReportValidationStepModel.Status = MapToStatusModel(source.Status);
            }
            else
            {
                expenseReportValidationStepModel.Status = null;
            }
            // ValidationUser, RealValidationUser and RealTransferUser each get their own
            // MapToUserLightModel call, even when two of them are the same source object. The
            // matching ID fields in the initializer are copied on their own and are not reconciled
            // with these links.
            if (source.ValidationUser != null)
            {
                expenseReportValidationStepModel.ValidationUser = MapToUserLightModel(source.ValidationUser);
            }
            else
            {
                expenseReportValidationStepModel.ValidationUser = null;
            }
            if (source.RealValidationUser != null)
            {
                expenseReportValidationStepModel.RealValidationUser = MapToUserLightModel(source.RealValidationUser);
            }
            else
            {
                expenseReportValidationStepModel.RealValidationUser = null;
            }
            if (source.RealTransferUser != null)
            {
                expenseReportValidationStepModel.RealTransferUser = MapToUserLightModel(source.RealTransferUser);
            }
            else
            {
                expenseReportValidationStepModel.RealTransferUser = null;
            }
            // WorkflowID is a plain value copy, set after the nested links.
            expenseReportValidationStepModel.WorkflowID = source.WorkflowID;
            return expenseReportValidationStepModel;
        }

        /// <summary>
        /// Maps the validation steps of a report into a new list of the same length and order. Null
        /// steps stay null, and a null collection must not be passed in.
        /// </summary>
        private static List<ExpenseReportValidationStepModel> MapToListOfExpenseReportValidationStepModel(IReadOnlyCollection<ExpenseReportValidationStepModel> source)
        {
            var list = new List<ExpenseReportValidationStepModel>(source.Count);
            using var enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                list.Add(MapToExpenseReportValidationStepModel(enumerator.Current));
            }
            return list;
        }

        /// <summary>
        /// Copies an advance payment request summary. There is no null guard, so the caller must
        /// pass a non-null value. All four fields are taken over unchanged.
        /// </summary>
        private static AdvancePaymentRequestDisplayModel MapToAdvancePaymentRequestDisplayModel(AdvancePaymentRequestDisplayModel source)
        {
            return new AdvancePaymentRequestDisplayModel
            {
                Amount = source.Amount,
                DeviseID = source.DeviseID,
                Comment = source.Comment == null ? null : source.Comment,
                Currency = source.Currency == null ? null : source.Currency
            };
        }

        /// <summary>
        /// Copies the updated values of an advance payment request. The seven fields are taken over
        /// unchanged, with no null guard, so a null source throws NullReferenceException.
        /// </summary>
        private static AdvancePaymentRequestUpdateDisplayModel MapToAdvancePaymentRequestUpdateDisplayModel(AdvancePaymentRequestUpdateDisplayModel source)
        {
            return new AdvancePaymentRequestUpdateDisplayModel
            {
                UpdatedAmount = source.UpdatedAmount,
                UpdatedDeviseID = source.UpdatedDeviseID,
                UpdatedComment = source.UpdatedComment == null ? null : source.UpdatedComment,
                UpdatedBy = source.UpdatedBy == null ? null : source.UpdatedBy,
                UpdatedByID = source.UpdatedByID,
                UpdatedDate = source.UpdatedDate,
                Currency = source.Currency == null ? null : source.Currency
            };
        }

        /// <summary>
        /// Copies one key/value pair of a validation message and returns null for a null input.
        /// IsTradCode is copied as a flag only. Value is passed through as it is and not looked up
        /// here.
        /// </summary>
        private static ExpenseValidationMessageValueModel MapToExpenseValidationMessageValueModel(ExpenseValidationMessageValueModel source)
        {
            if (source == null)
            {
                return null;
            }
            return new ExpenseValidationMessageValueModel
            {
                ExpenseValidationMessageID = source.ExpenseValidationMessageID,
                IsTradCode = source.IsTradCode,
                Key = source.Key == null ? null : source.Key,
                Value = source.Value == null ? null : source.Value
            };
        }

        /// <summary>
        /// Maps message values into a new list of the same length and order. Null entries stay null
        /// because the element mapper is null-safe. An empty source gives an empty list.
        /// </summary>
        private static List<ExpenseValidationMessageValueModel> MapToListOfExpenseValidationMessageValueModel(IReadOnlyCollection<ExpenseValidationMessageValueModel> source)
        {
            var list = new List<ExpenseValidationMessageValueModel>(source.Count);
            using var enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                list.Add(MapToExpenseValidationMessageValueModel(enumerator.Current));
            }
            return list;
        }

        /// <summary>
        /// Copies a per diem amount. There is no null guard, so a null source throws.
        /// PerDiemPlaceID and DeviseID are copied as plain values, while the matching PerDiemPlace
        /// and Devise objects are rebuilt only when present, so the IDs survive even when the
        /// objects are not loaded.
        /// </summary>
        private static PerDiemAmountModel MapToPerDiemAmountModel(PerDiemAmountModel source)
        {
            var perDiemAmountModel = new PerDiemAmountModel
            {
                Amount = source.Amount,
                Deleted = source.Deleted,
                DeviseID = source.DeviseID,
                ID = source.ID,
                InputPlaceName = source.InputPlaceName == null ? null : source.InputPlaceName,
                IsTemplateValue = source.IsTemplateValue,
                PerDiemPlaceID = source.PerDiemPlaceID,
                PerDiemVariableID = source.PerDiemVariableID,
                UniqueID = source.UniqueID == null ? null : source.UniqueID
            };
            if (source.PerDiemPlace != null)
            {
                perDiemAmountModel.PerDiemPlace = MapToPerDiemPlaceModel(source.PerDiemPlace);
            }
            else
            {
                perDiemAmountModel.PerDiemPlace = null;
            }
            if (source.Devise != null)
            {
                perDiemAmountModel.Devise = MapToDeviseModel(source.Devise);
            }
            else
            {
                perDiemAmountModel.Devise = null;
            }
            return perDiemAmountModel;
        }

        /// <summary>
        /// Copies a per diem variable with its rate, deduction and additional-amount settings, and
        /// has no null guard. Links to other variables are held only as IDs and UniqueIDLink
        /// values, which are copied as values. Nothing here follows those links, so no other
        /// variable is walked from this method. PerDiemAmounts and AdditionalApplyOnPerDiemPlace
        /// are the only nested members rebuilt.
        /// </summary>
        private static PerDiemVariableModel MapToPerDiemVariableModel(PerDiemVariableModel source)
        {
            var perDiemVariableModel = new PerDiemVariableModel
            {
                AdditionalApplyOnPerDiemPlaceID = source.AdditionalApplyOnPerDiemPlaceID,
                AdditionalFixedAmount = source.AdditionalFixedAmount,
                AdditionalInputPlaceName = source.AdditionalInputPlaceName == null ? null : source.AdditionalInputPlaceName,
                AdditionalIsFixedAmount = source.AdditionalIsFixedAmount,
                AdditionalPercentage = source.AdditionalPercentage,
                ApplyIfIsAppliedPerDiemVariableID = source.ApplyIfIsAppliedPerDiemVariableID,
                ChargeAccount = source.ChargeAccount == null ? null : source.ChargeAccount,
                Code = source.Code == null ? null : source.Code,
                DeductionApplyIfApplyPerDiemVariableID = source.DeductionApplyIfApplyPerDiemVariableID,
                DeductionDefaultDeducted = source.DeductionDefaultDeducted,
                DeductionFixedAmount = source.DeductionFixedAmount,
                DeductionIsFixedAmount = source.DeductionIsFixedAmount,
                DeductionIsRatioLimited = source.DeductionIsRatioLimited,
                DeductionPercentage = source.DeductionPercentage,
                Deleted = source.Deleted,
                ID = source.ID,
                Name = source.Name == null ? null : source.Name,
                PerDiemID = source.PerDiemID,
                RateAutomaticCalculationPercentage = source.RateAutomaticCalculationPercentage,
                RatesAndDeductionPerDiemVariableID = source.RatesAndDeductionPerDiemVariableID,
                RatesApplyOnlyOnFirstDay = source.RatesApplyOnlyOnFirstDay,
                RatesApplyOnlyOnLastDay = source.RatesApplyOnlyOnLastDay,
                RatesApplyPlaceType = source.RatesApplyPlaceType == null ? null : source.RatesApplyPlaceType,
                RatesDailyMinimumLast = source.RatesDailyMinimumLast,
                RatesGlobalTripMinimumLast = source.RatesGlobalTripMinimumLast,
                RatesSingleTripMinimumLast = source.RatesSingleTripMinimumLast,
                RatesWillNotApplyIfBiggerRateApplies = source.RatesWillNotApplyIfBiggerRateApplies,
                RatesWillNotApplyIfFirstOrLastDayRateApplies = source.RatesWillNotApplyIfFirstOrLastDayRateApplies,
                SpecificCode = source.SpecificCode == null ? null : source.SpecificCode,
                SpecificType = source.SpecificType == null ? null : source.SpecificType,
                TradCode = source.TradCode == null ? null : source.TradCode,
                Type = source.Type == null ? null : source.Type,
                UniqueID = source.UniqueID == null ? null : source.UniqueID,
                UniqueIDLink = source.UniqueIDLink == null ? null : source.UniqueIDLink,
                ParentUniqueIDLink = source.ParentUniqueIDLink == null ? null : source.ParentUniqueIDLink,
                DeductionApplyIfApplyPerDiemVariableUniqueIDLink = source.DeductionApplyIfApplyPerDiemVariableUniqueIDLink == null ? null : source.DeductionApplyIfApplyPerDiemVariableUniqueIDLink,
                ApplyIfIsAppliedPerDiemVariableUniqueIDLink = source.ApplyIfIsAppliedPerDiemVariableUniqueIDLink == null ? null : source.ApplyIfIsAppliedPerDiemVariableUniqueIDLink
            };
            // PerDiemAmounts is rebuilt through its list mapper. A null collection stays null
            // rather than becoming empty.
            if (source.PerDiemAmounts != null)
            {
                perDiemVariableModel.PerDiemAmounts = MapToListOfPerDiemAmountModel(source.PerDiemAmounts);
            }
            else
            {
                perDiemVariableModel.PerDiemAmounts = null;
            }
            // AdditionalApplyOnPerDiemPlaceID in the initializer keeps the key, and the place
            // object itself is rebuilt only when loaded.
            if (source.AdditionalApplyOnPerDiemPlace != null)
            {
                perDiemVariableModel.AdditionalApplyOnPerDiemPlace = MapToPerDiemPlaceModel(source.AdditionalApplyOnPerDiemPlace);
            }
            else
            {
                perDiemVariableModel.AdditionalApplyOnPerDiemPlace = null;
            }
            return perDiemVariableModel;
        }

        /// <summary>
        /// Copies a category limit rule and returns null for a null input. Amount, period,
        /// calculation mode and axe-specific settings are copied unchanged. The grantings list and
        /// SpecificAxe are rebuilt when present. No limit is recalculated: MaxProportionalAmount
        /// and MaxProportionalAmountCapped are copied independently of each other.
        /// </summary>
        private static ExpenseCategoryLimitModel MapToExpenseCategoryLimitModel(ExpenseCategoryLimitModel source)
        {
            if (source == null)
            {
                return null;
            }
            var expenseCategoryLimitModel = new ExpenseCategoryLimitModel
            {
                Amount = source.Amount,
                AxeValeurID = source.AxeValeurID,
                CalculationMode = source.CalculationMode == null ? null : source.CalculationMode,
                ExpenseCategoryID = source.ExpenseCategoryID,
                ID = source.ID,
                IsAlert = source.IsAlert,
                MaxProportionalAmount = source.MaxProportionalAmount,
                Period = source.Period == null ? null : source.Period,
                SpecificAxeID = source.SpecificAxeID,
                SpecificValue = source.SpecificValue == null ? null : source.SpecificValue,
                UniqueID = source.UniqueID == null ? null : source.UniqueID
            };
            if (source.AxeValeurGrantings != null)
            {
                expenseCategoryLimitModel.AxeValeurGrantings = MapToListOfAxeValeurGrantingModel(source.AxeValeurGrantings);
            }
            else
            {
                expenseCategoryLimitModel.AxeValeurGrantings = null;
            }
            // Code and the capped flag are plain value copies set after the grantings list.
            expenseCategoryLimitModel.Code = source.Code == null ? null : source.Code;
            expenseCategoryLimitModel.MaxProportionalAmountCapped = source.MaxProportionalAmountCapped;
            // SpecificAxe is rebuilt through MapToAxeModel only when set. SpecificAxeID in the
            // initializer is copied regardless, so it is not checked against the nested axe.
            if (source.SpecificAxe != null)
            {
                expenseCategoryLimitModel.SpecificAxe = MapToAxeModel(source.SpecificAxe);
            }
            else
            {
                expenseCategoryLimitModel.SpecificAxe = null;
            }
            return expenseCategoryLimitModel;
        }

        /// <summary>
        /// Maps limit rules into a pre-sized list in source order. Example: two rules and a null
        /// element give a three-entry list whose null entry stays null. A null collection throws
        /// when Count is read, so callers check it first.
        /// </summary>
        private static List<ExpenseCategoryLimitModel> MapToListOfExpenseCategoryLimitModel(IReadOnlyCollection<ExpenseCategoryLimitModel> source)
        {
            var list = new List<ExpenseCategoryLimitModel>(source.Count);
            using var enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                list.Add(MapToExpenseCategoryLimitModel(enumerator.Current));
            }
            return list;
        }

        #endregion
    }
}
