/*
 * Builds copies of obsario.Model objects. Each single-object method takes a model and returns a
 * new instance of the same type filled from it, and each list method returns a new List holding
 * the mapped elements in source order. Value-typed properties are copied, reference-typed
 * properties such as strings are reassigned to the same reference, and nested models and
 * collections are handed to other mapping methods, so edits to the copy's lists do not reach the
 * source's lists. Calls run downward, for example from an expense category to its axe limit
 * displays, then to their limits, then to the specific axe. The methods read no shared fields, so
 * their calls need no particular order. Some single-object methods return null for a null source
 * while others read its properties straight away; a null collection stays null in the copy and an
 * empty one becomes a new empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Mobile.Provider.AutoMapper
{
    public partial class SourceMapper
    {
        /// <summary>
        /// Copies an expense category, including its limits, axe limit displays, tax types, axe
        /// statuses, VAT accounts, flat-rate deduction, default splits and accounting accounts.
        /// There is no null guard, so a null source throws NullReferenceException on the first
        /// property read, and callers must pass a non-null category. Each nested list or object is
        /// mapped only when the source has one, so the copy never holds a list the source lacked.
        /// </summary>
        private obsario.Model.ExpenseCategoryModel MapToExpenseCategoryModel1(obsario.Model.ExpenseCategoryModel source)
        {
            obsario.Model.ExpenseCategoryModel result = new obsario.Model.ExpenseCategoryModel();
            // The conditional yields source.AccountingAccount in both branches, so the copy shares
            // the source's reference; every `x == null ? null : x` assignment in this file behaves
            // the same way and never makes a deep copy.
            result.AccountingAccount = source.AccountingAccount == null ? null : source.AccountingAccount;
            result.Activated = source.Activated;
            result.AutoCreateExpenseAllowDelete = source.AutoCreateExpenseAllowDelete;
            result.AutoCreateExpenseCount = source.AutoCreateExpenseCount;
            result.BusinessTripNameRequiredType = source.BusinessTripNameRequiredType == null ? null : source.BusinessTripNameRequiredType;
            result.CanBeSplitted = source.CanBeSplitted;
            result.CopyAxeValuesFromMissionOrder = source.CopyAxeValuesFromMissionOrder == null ? null : source.CopyAxeValuesFromMissionOrder;
            result.CreatedByUser = source.CreatedByUser;
            result.CreationDate = source.CreationDate;
            result.CreationUserID = source.CreationUserID;
            result.Deleted = source.Deleted;
            result.ExpenseReportTypeID = source.ExpenseReportTypeID;
            result.ExpensesLinkedToMissionOrder = source.ExpensesLinkedToMissionOrder == null ? null : source.ExpensesLinkedToMissionOrder;
            result.FixIKAmount = source.FixIKAmount;
            result.FlatRateDeductionTemplateId = source.FlatRateDeductionTemplateId;
            result.ForfeitAmount = source.ForfeitAmount;
            result.ForfeitWithQuantity = source.ForfeitWithQuantity;
            result.IconBgColor = source.IconBgColor == null ? null : source.IconBgColor;
            result.IconGlyph = source.IconGlyph == null ? null : source.IconGlyph;
            result.IconTextColor = source.IconTextColor == null ? null : source.IconTextColor;
            result.ID = source.ID;
            result.IsAssetAccount = source.IsAssetAccount;
            result.LastModificationDate = source.LastModificationDate;
            result.LimitAlertText = source.LimitAlertText == null ? null : source.LimitAlertText;
            result.LimitBlocText = source.LimitBlocText == null ? null : source.LimitBlocText;
            result.LimitOrForfeitOrNone = source.LimitOrForfeitOrNone == null ? null : source.LimitOrForfeitOrNone;
            result.MaxOccurence = source.MaxOccurence;
            result.MaxOccurenceActivated = source.MaxOccurenceActivated;
            result.MaxOccurenceAlertText = source.MaxOccurenceAlertText == null ? null : source.MaxOccurenceAlertText;
            result.MaxOccurenceBlocText = source.MaxOccurenceBlocText == null ? null : source.MaxOccurenceBlocText;
            result.MaxOccurenceIsAlert = source.MaxOccurenceIsAlert;
            result.MaxOccurencePeriod = source.MaxOccurencePeriod == null ? null : source.MaxOccurencePeriod;
            result.PerDiemFillAnalyticsInCreation = source.PerDiemFillAnalyticsInCreation;
            result.PreventExpenseLinkingToOutOfRangeMissionOrder = source.PreventExpenseLinkingToOutOfRangeMissionOrder;
            result.TaxAutoCalculationID = source.TaxAutoCalculationID;
            result.TaxRecoverRate = source.TaxRecoverRate;
            result.TaxRecoverRateIsSpecFuel = source.TaxRecoverRateIsSpecFuel;
            result.TradCode = source.TradCode == null ? null : source.TradCode;
            result.TradCodeHint = source.TradCodeHint == null ? null : source.TradCodeHint;
            result.Type = source.Type == null ? null : source.Type;
            result.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            // The null check comes first because the list mappers read source.Count straight away
            // and would throw on null.
            if (source.Limits != null)
            {
                // Produces a new list in which every non-null limit becomes a new
                // ExpenseCategoryLimitModel, nested grantings and specific axe included.
                result.Limits = MapToListOfExpenseCategoryLimitModel(source.Limits);
            }
            else
            {
                // default of a List type is null, so a category with no Limits list keeps null
                // rather than gaining an empty list; null and empty stay distinguishable in the
                // copy.
                result.Limits = default(System.Collections.Generic.List<obsario.Model.ExpenseCategoryLimitModel>);
            }

            if (source.AxeLimits != null)
            {
                // Each display entry is rebuilt through MapToExpenseCategoryAxeLimitDisplayModel,
                // which in turn maps its axe, its per-value limits, its forfeits and its company.
                result.AxeLimits = MapToListOfExpenseCategoryAxeLimitDisplayModel(source.AxeLimits);
            }
            else
            {
                result.AxeLimits = default(System.Collections.Generic.List<obsario.Model.ExpenseCategoryAxeLimitDisplayModel>);
            }

            if (source.TaxTypes != null)
            {
                result.TaxTypes = MapToListOfTaxTypeModel(source.TaxTypes);
            }
            else
            {
                result.TaxTypes = default(System.Collections.Generic.List<obsario.Model.TaxTypeModel>);
            }

            if (source.AxeStatus != null)
            {
                result.AxeStatus = MapToListOfAxeStatusInCategModel(source.AxeStatus);
            }
            else
            {
                result.AxeStatus = default(System.Collections.Generic.List<obsario.Model.AxeStatusInCategModel>);
            }

            if (source.ExportAccSpeMultiAccountVATs != null)
            {
                result.ExportAccSpeMultiAccountVATs = MapToListOfExportAccSpeMultiAccountVATModel(source.ExportAccSpeMultiAccountVATs);
            }
            else
            {
                result.ExportAccSpeMultiAccountVATs = default(System.Collections.Generic.List<obsario.Model.ExportAccSpeMultiAccountVATModel>);
            }

            // These assignments read only from source, so placing them after the collection
            // mappings does not change the values they receive.
            result.Name = source.Name == null ? null : source.Name;
            result.Comment = source.Comment == null ? null : source.Comment;
            result.BlocText = source.BlocText == null ? null : source.BlocText;
            result.AlertText = source.AlertText == null ? null : source.AlertText;
            result.LimitBlocTextValue = source.LimitBlocTextValue == null ? null : source.LimitBlocTextValue;
            result.LimitAlertTextValue = source.LimitAlertTextValue == null ? null : source.LimitAlertTextValue;
            result.DefaultDeviseID = source.DefaultDeviseID;
            // The flat-rate deduction gets its own mapped object only when present; a null stays
            // null through default(FlatRateDeductionTemplateModel).
            if (source.FlatRateDeduction != null)
            {
                result.FlatRateDeduction = MapToFlatRateDeductionTemplateModel1(source.FlatRateDeduction);
            }
            else
            {
                result.FlatRateDeduction = default(obsario.Model.FlatRateDeductionTemplateModel);
            }

            if (source.DefaultSplits != null)
            {
                result.DefaultSplits = MapToListOfExpenseCategorieDefaultSplitModel(source.DefaultSplits);
            }
            else
            {
                result.DefaultSplits = default(System.Collections.Generic.List<obsario.Model.ExpenseCategorieDefaultSplitModel>);
            }

            if (source.AccountingAccounts != null)
            {
                result.AccountingAccounts = MapToListOfExpenseCategoryAccountingAccountModel(source.AccountingAccounts);
            }
            else
            {
                result.AccountingAccounts = default(System.Collections.Generic.List<obsario.Model.ExpenseCategoryAccountingAccountModel>);
            }

            // The returned category shares no List instance with source for the collections mapped
            // in this file, but its strings and other reassigned references are the source's own.
            return result;
        }

        /// <summary>
        /// Returns null for a null source, so the list mapper can pass null entries through without
        /// checking them itself.
        /// </summary>
        private obsario.Model.ExpensesAxesValeurModel MapToExpensesAxesValeurModel1(obsario.Model.ExpensesAxesValeurModel source)
        {
            if (source == null)
            {
                return null;
            }

            obsario.Model.ExpensesAxesValeurModel result = new obsario.Model.ExpensesAxesValeurModel();
            result.AxeID = source.AxeID;
            result.AxeValeurID = source.AxeValeurID;
            result.ExpenseID = source.ExpenseID;
            result.ID = source.ID;
            result.Value = source.Value == null ? null : source.Value;
            result.ExtraLabel = source.ExtraLabel == null ? null : source.ExtraLabel;
            // The nested axe is mapped into a fresh object through MapToAxeModel1, and a null axe
            // is left as null.
            if (source.AxeModel != null)
            {
                result.AxeModel = MapToAxeModel1(source.AxeModel);
            }
            else
            {
                result.AxeModel = default(obsario.Model.AxeModel);
            }

            return result;
        }

        /// <summary>
        /// Preallocates capacity to source.Count so the list never regrows while filling. source
        /// itself must not be null, because Count is read first. Order and length are kept: a
        /// source of three items whose middle item is null yields three entries with null in the
        /// middle.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.ExpensesAxesValeurModel> MapToListOfExpensesAxesValeurModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.ExpensesAxesValeurModel> source)
        {
            System.Collections.Generic.List<obsario.Model.ExpensesAxesValeurModel> result = new System.Collections.Generic.List<obsario.Model.ExpensesAxesValeurModel>(source.Count);
            foreach (obsario.Model.ExpensesAxesValeurModel item in source)
            {
                result.Add(MapToExpensesAxesValeurModel1(item));
            }

            return result;
        }

        /// <summary>
        /// Copies a role, its permission flags, its company IDs and its role permissions. There is
        /// no null guard, so a null source throws NullReferenceException at the first property
        /// read.
        /// </summary>
        private obsario.Model.RoleModel MapToRoleModel1(obsario.Model.RoleModel source)
        {
            obsario.Model.RoleModel result = new obsario.Model.RoleModel();
            result.AccountID = source.AccountID;
            result.CanAccessInvoicesDataAnalysis = source.CanAccessInvoicesDataAnalysis;
            result.CanAccessIssuedCards = source.CanAccessIssuedCards;
            result.CanAccessIssuedCardsBalanceAccounts = source.CanAccessIssuedCardsBalanceAccounts;
            result.CanAccessIssuedCardsTransactions = source.CanAccessIssuedCardsTransactions;
            result.CanAddMissionOrder = source.CanAddMissionOrder;
            result.CanAddOBSARIO = source.CanAddOBSARIO;
            result.CanAddProviderInvoice = source.CanAddProviderInvoice;
            result.CanAddPurchaseRequest = source.CanAddPurchaseRequest;
            result.CanAdministrateAccount = source.CanAdministrateAccount;
            result.CanApprove = source.CanApprove;
            result.CanApproveMissionOrder = source.CanApproveMissionOrder;
            result.CanApproveProviderInvoice = source.CanApproveProviderInvoice;
            result.CanApprovePurchaseRequest = source.CanApprovePurchaseRequest;
            result.CanComptabiliser = source.CanComptabiliser;
            result.CanComptabiliserMissionOrder = source.CanComptabiliserMissionOrder;
            result.CanComptabiliserProviderInvoice = source.CanComptabiliserProviderInvoice;
            result.CanDefineSettings = source.CanDefineSettings;
            result.CanDefineSupplierInvoiceSettings = source.CanDefineSupplierInvoiceSettings;
            result.CanDeleteSupplierInvoice = source.CanDeleteSupplierInvoice;
            result.CanHandleExchangeRate = source.CanHandleExchangeRate;
            result.CanManageDisputeSupplierInvoice = source.CanManageDisputeSupplierInvoice;
            result.CanManageIssuedCards = source.CanManageIssuedCards;
            result.CanReadOnlySupplierInvoice = source.CanReadOnlySupplierInvoice;
            result.CanUseReporting = source.CanUseReporting;
            result.CanValidate = source.CanValidate;
            result.CanValidateMissionOrder = source.CanValidateMissionOrder;
            result.CanValidateProviderInvoice = source.CanValidateProviderInvoice;
            result.CreationDate = source.CreationDate;
            result.Enabled = source.Enabled;
            result.ID = source.ID;
            result.LastModifDate = source.LastModifDate;
            result.LastModifUserID = source.LastModifUserID;
            result.TradCode = source.TradCode == null ? null : source.TradCode;
            result.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            result.Name = source.Name == null ? null : source.Name;
            // ToList builds a new List<int> from the source sequence, so adding or removing
            // company IDs on the copy does not affect source.Companies; the ints themselves are
            // copied by value.
            if (source.Companies != null)
            {
                result.Companies = source.Companies.ToList();
            }
            else
            {
                // A role without a Companies collection keeps null instead of an empty list.
                result.Companies = default(System.Collections.Generic.List<int>);
            }

            // Role permissions go through MapToListOfRolePermissionModel only when present, since
            // that mapper reads Count on its argument.
            if (source.RolePermissions != null)
            {
                result.RolePermissions = MapToListOfRolePermissionModel(source.RolePermissions);
            }
            else
            {
                result.RolePermissions = default(System.Collections.Generic.List<obsario.Model.RolePermissionModel>);
            }

            return result;
        }

        /// <summary>
        /// Builds a new list over the same string references; because strings are immutable,
        /// sharing them is equivalent to copying. Null entries are kept, so ["a", null] maps to
        /// ["a", null].
        /// </summary>
        private System.Collections.Generic.List<string> MapToListOfString(System.Collections.Generic.IReadOnlyCollection<string> source)
        {
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>(source.Count);
            foreach (string item in source)
            {
                result.Add(item == null ? null : item);
            }

            return result;
        }

        /// <summary>
        /// Copies a pre-fill entry for an axe and returns null for a null source. Its AxeValeurID
        /// and AxeValeurCode are copied independently, and no consistency check is made between
        /// them.
        /// </summary>
        private obsario.Model.AxePreFillModel MapToAxePreFillModel(obsario.Model.AxePreFillModel source)
        {
            if (source == null)
            {
                return null;
            }

            obsario.Model.AxePreFillModel result = new obsario.Model.AxePreFillModel();
            result.AxeID = source.AxeID;
            result.AxeValeurID = source.AxeValeurID;
            result.ID = source.ID;
            result.IsPreFilled = source.IsPreFilled;
            result.Type = source.Type == null ? null : source.Type;
            result.UserID = source.UserID;
            result.AxeValeurCode = source.AxeValeurCode == null ? null : source.AxeValeurCode;
            // The axe is mapped into a new AxeModel when present, so the copy's axe can be edited
            // without touching source.Axe.
            if (source.Axe != null)
            {
                result.Axe = MapToAxeModel1(source.Axe);
            }
            else
            {
                result.Axe = default(obsario.Model.AxeModel);
            }

            return result;
        }

        /// <summary>
        /// Capacity is set to source.Count; null elements become null entries because
        /// MapToAxePreFillModel returns null for them.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.AxePreFillModel> MapToListOfAxePreFillModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.AxePreFillModel> source)
        {
            System.Collections.Generic.List<obsario.Model.AxePreFillModel> result = new System.Collections.Generic.List<obsario.Model.AxePreFillModel>(source.Count);
            foreach (obsario.Model.AxePreFillModel item in source)
            {
                result.Add(MapToAxePreFillModel(item));
            }

            return result;
        }

        /// <summary>
        /// Copies a user key/value parameter and returns null for a null source.
        /// </summary>
        private obsario.Model.UserParameterModel MapToUserParameterModel1(obsario.Model.UserParameterModel source)
        {
            if (source == null)
            {
                return null;
            }

            obsario.Model.UserParameterModel result = new obsario.Model.UserParameterModel();
            result.Key = source.Key == null ? null : source.Key;
            result.UserID = source.UserID;
            result.Value = source.Value == null ? null : source.Value;
            return result;
        }

        /// <summary>
        /// Each element is mapped in order, and null elements yield null entries.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.UserParameterModel> MapToListOfUserParameterModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.UserParameterModel> source)
        {
            System.Collections.Generic.List<obsario.Model.UserParameterModel> result = new System.Collections.Generic.List<obsario.Model.UserParameterModel>(source.Count);
            foreach (obsario.Model.UserParameterModel item in source)
            {
                result.Add(MapToUserParameterModel1(item));
            }

            return result;
        }

        /// <summary>
        /// Does the same work as MapToListOfString, but its parameter is ICollection&lt;string&gt;;
        /// Count comes from that interface, and null entries are kept.
        /// </summary>
        private System.Collections.Generic.List<string> MapToListOfString1(System.Collections.Generic.ICollection<string> source)
        {
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>(source.Count);
            foreach (string item in source)
            {
                result.Add(item == null ? null : item);
            }

            return result;
        }

        /// <summary>
        /// Copies a user company change request field by field. There is no null guard, so a null
        /// source throws NullReferenceException at the first property read, and no nested object is
        /// mapped.
        /// </summary>
        private obsario.Model.UserCompanyChangeModel MapToUserCompanyChangeModel1(obsario.Model.UserCompanyChangeModel source)
        {
            obsario.Model.UserCompanyChangeModel result = new obsario.Model.UserCompanyChangeModel();
            result.ActualCompanyID = source.ActualCompanyID;
            result.ActualHierarchyID = source.ActualHierarchyID;
            result.ChangeAbandoned = source.ChangeAbandoned;
            result.ChangeDone = source.ChangeDone;
            result.Deleted = source.Deleted;
            result.ID = source.ID;
            result.NewCompanyID = source.NewCompanyID;
            result.NewHierarchyID = source.NewHierarchyID;
            result.NewReportBlockingDate = source.NewReportBlockingDate;
            result.PlannedDate = source.PlannedDate;
            result.RequestDate = source.RequestDate;
            result.RequestedByUserID = source.RequestedByUserID;
            result.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            result.UserData = source.UserData == null ? null : source.UserData;
            result.UserID = source.UserID;
            // UsersToNotify is reassigned rather than mapped, so the copy and the source share
            // this value.
            result.UsersToNotify = source.UsersToNotify == null ? null : source.UsersToNotify;
            result.UserMail = source.UserMail == null ? null : source.UserMail;
            result.NewCompanyName = source.NewCompanyName == null ? null : source.NewCompanyName;
            result.UserCulture = source.UserCulture == null ? null : source.UserCulture;
            return result;
        }

        /// <summary>
        /// Copies a user profile change request field by field. A null source throws
        /// NullReferenceException at the first property read.
        /// </summary>
        private obsario.Model.UserProfileChangeModel MapToUserProfileChangeModel1(obsario.Model.UserProfileChangeModel source)
        {
            obsario.Model.UserProfileChangeModel result = new obsario.Model.UserProfileChangeModel();
            result.ActualUserProfileID = source.ActualUserProfileID;
            result.ChangeAbandoned = source.ChangeAbandoned;
            result.ChangeDone = source.ChangeDone;
            result.Deleted = source.Deleted;
            result.ID = source.ID;
            result.NewReportBlockingDate = source.NewReportBlockingDate;
            result.NewUserProfileID = source.NewUserProfileID;
            result.PlannedDate = source.PlannedDate;
            result.RequestDate = source.RequestDate;
            result.RequestedByUserID = source.RequestedByUserID;
            result.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            result.UserID = source.UserID;
            result.UserMail = source.UserMail == null ? null : source.UserMail;
            result.NewUserProfileTradCode = source.NewUserProfileTradCode == null ? null : source.NewUserProfileTradCode;
            result.UserCulture = source.UserCulture == null ? null : source.UserCulture;
            return result;
        }

        /// <summary>
        /// Copies an account-level key/value parameter and returns null for a null source.
        /// </summary>
        private obsario.Model.AccountParamModel MapToAccountParamModel1(obsario.Model.AccountParamModel source)
        {
            if (source == null)
            {
                return null;
            }

            obsario.Model.AccountParamModel result = new obsario.Model.AccountParamModel();
            result.AccountID = source.AccountID;
            result.Key = source.Key == null ? null : source.Key;
            result.Value = source.Value == null ? null : source.Value;
            return result;
        }

        /// <summary>
        /// Capacity matches source.Count; null parameters stay null in the resulting list.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.AccountParamModel> MapToListOfAccountParamModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.AccountParamModel> source)
        {
            System.Collections.Generic.List<obsario.Model.AccountParamModel> result = new System.Collections.Generic.List<obsario.Model.AccountParamModel>(source.Count);
            foreach (obsario.Model.AccountParamModel item in source)
            {
                result.Add(MapToAccountParamModel1(item));
            }

            return result;
        }

        /// <summary>
        /// Copies a vehicle document link and returns null for a null source. The nested document
        /// is mapped separately from Document_ID.
        /// </summary>
        private obsario.Model.VehiculeDocumentModel MapToVehiculeDocumentModel1(obsario.Model.VehiculeDocumentModel source)
        {
            if (source == null)
            {
                return null;
            }

            obsario.Model.VehiculeDocumentModel result = new obsario.Model.VehiculeDocumentModel();
            result.Comment = source.Comment == null ? null : source.Comment;
            result.ID = source.ID;
            result.Type = source.Type == null ? null : source.Type;
            result.VehiculeID = source.VehiculeID;
            if (source.Document != null)
            {
                // The document is rebuilt through MapToDocumentModel1 only when present; otherwise
                // the copy keeps null.
                result.Document = MapToDocumentModel1(source.Document);
            }
            else
            {
                result.Document = default(obsario.Model.DocumentModel);
            }

            // Document_ID is taken straight from source after the document is mapped, with no
            // check that it matches Document, so whatever pairing the source holds is carried over
            // unchanged.
            result.Document_ID = source.Document_ID == null ? null : source.Document_ID;
            return result;
        }

        /// <summary>
        /// Maps each vehicle document in order into a list preallocated to source.Count.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.VehiculeDocumentModel> MapToListOfVehiculeDocumentModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.VehiculeDocumentModel> source)
        {
            System.Collections.Generic.List<obsario.Model.VehiculeDocumentModel> result = new System.Collections.Generic.List<obsario.Model.VehiculeDocumentModel>(source.Count);
            foreach (obsario.Model.VehiculeDocumentModel item in source)
            {
                result.Add(MapToVehiculeDocumentModel1(item));
            }

            return result;
        }

        /// <summary>
        /// Copies a vehicle status entry and returns null for a null source.
        /// </summary>
        private obsario.Model.VehiculeStatusModel MapToVehiculeStatusModel1(obsario.Model.VehiculeStatusModel source)
        {
            if (source == null)
            {
                return null;
            }

            obsario.Model.VehiculeStatusModel result = new obsario.Model.VehiculeStatusModel();
            result.Deleted = source.Deleted;
            result.ID = source.ID;
            result.Label = source.Label == null ? null : source.Label;
            result.StartDate = source.StartDate;
            result.Type = source.Type == null ? null : source.Type;
            result.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            result.VehiculeID = source.VehiculeID;
            return result;
        }

        /// <summary>
        /// Maps each vehicle status in order; null elements become null entries.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.VehiculeStatusModel> MapToListOfVehiculeStatusModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.VehiculeStatusModel> source)
        {
            System.Collections.Generic.List<obsario.Model.VehiculeStatusModel> result = new System.Collections.Generic.List<obsario.Model.VehiculeStatusModel>(source.Count);
            foreach (obsario.Model.VehiculeStatusModel item in source)
            {
                result.Add(MapToVehiculeStatusModel1(item));
            }

            return result;
        }

        /// <summary>
        /// Capacity is set to source.Count, and each tax element goes through MapToExpenseTaxeModel
        /// in source order.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.ExpenseTaxeModel> MapToListOfExpenseTaxeModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.ExpenseTaxeModel> source)
        {
            System.Collections.Generic.List<obsario.Model.ExpenseTaxeModel> result = new System.Collections.Generic.List<obsario.Model.ExpenseTaxeModel>(source.Count);
            foreach (obsario.Model.ExpenseTaxeModel item in source)
            {
                result.Add(MapToExpenseTaxeModel(item));
            }

            return result;
        }

        /// <summary>
        /// Copies a receipt and returns null for a null source. Like the vehicle document, it maps
        /// Document and copies Document_ID independently.
        /// </summary>
        private obsario.Model.ReceiptModel MapToReceiptModel1(obsario.Model.ReceiptModel source)
        {
            if (source == null)
            {
                return null;
            }

            obsario.Model.ReceiptModel result = new obsario.Model.ReceiptModel();
            result.ExpenseID = source.ExpenseID;
            result.ID = source.ID;
            result.Size = source.Size == null ? null : source.Size;
            if (source.Document != null)
            {
                // The nested document becomes a new object through MapToDocumentModel1; a missing
                // document leaves null.
                result.Document = MapToDocumentModel1(source.Document);
            }
            else
            {
                result.Document = default(obsario.Model.DocumentModel);
            }

            result.Document_ID = source.Document_ID == null ? null : source.Document_ID;
            return result;
        }

        /// <summary>
        /// Maps each receipt in order; null receipts stay null in the result.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.ReceiptModel> MapToListOfReceiptModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.ReceiptModel> source)
        {
            System.Collections.Generic.List<obsario.Model.ReceiptModel> result = new System.Collections.Generic.List<obsario.Model.ReceiptModel>(source.Count);
            foreach (obsario.Model.ReceiptModel item in source)
            {
                result.Add(MapToReceiptModel1(item));
            }

            return result;
        }

        /// <summary>
        /// Copies one percentage share of an analytic export group, including its axe value, and
        /// returns null for a null source.
        /// </summary>
        private obsario.Model.ExportAccountingAnalyticGroupPercentageModel MapToExportAccountingAnalyticGroupPercentageModel(obsario.Model.ExportAccountingAnalyticGroupPercentageModel source)
        {
            if (source == null)
            {
                return null;
            }

            obsario.Model.ExportAccountingAnalyticGroupPercentageModel result = new obsario.Model.ExportAccountingAnalyticGroupPercentageModel();
            result.AxeValeurID = source.AxeValeurID;
            result.ExportAccountingAnalyticGroupID = source.ExportAccountingAnalyticGroupID;
            result.ID = source.ID;
            // Percentage is copied as-is, without any range check or normalisation.
            result.Percentage = source.Percentage;
            result.Name = source.Name == null ? null : source.Name;
            result.Code = source.Code == null ? null : source.Code;
            // No null check is needed here because MapToAxeValeurModel1 returns null for a null
            // axe value itself.
            result.AxeValeur = MapToAxeValeurModel1(source.AxeValeur);
            return result;
        }

        /// <summary>
        /// Maps each percentage entry in order into a list whose capacity is source.Count.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.ExportAccountingAnalyticGroupPercentageModel> MapToListOfExportAccountingAnalyticGroupPercentageModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.ExportAccountingAnalyticGroupPercentageModel> source)
        {
            System.Collections.Generic.List<obsario.Model.ExportAccountingAnalyticGroupPercentageModel> result = new System.Collections.Generic.List<obsario.Model.ExportAccountingAnalyticGroupPercentageModel>(source.Count);
            foreach (obsario.Model.ExportAccountingAnalyticGroupPercentageModel item in source)
            {
                result.Add(MapToExportAccountingAnalyticGroupPercentageModel(item));
            }

            return result;
        }

        /// <summary>
        /// Capacity matches source.Count, and each status goes through MapToAxeStatusInCategModel
        /// in source order.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.AxeStatusInCategModel> MapToListOfAxeStatusInCategModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.AxeStatusInCategModel> source)
        {
            System.Collections.Generic.List<obsario.Model.AxeStatusInCategModel> result = new System.Collections.Generic.List<obsario.Model.AxeStatusInCategModel>(source.Count);
            foreach (obsario.Model.AxeStatusInCategModel item in source)
            {
                result.Add(MapToAxeStatusInCategModel(item));
            }

            return result;
        }

        /// <summary>
        /// Copies an axe value, its grantings and its repartition groups, and returns null for a
        /// null source.
        /// </summary>
        private obsario.Model.AxeValeurModel MapToAxeValeurModel1(obsario.Model.AxeValeurModel source)
        {
            if (source == null)
            {
                return null;
            }

            obsario.Model.AxeValeurModel result = new obsario.Model.AxeValeurModel();
            result.AxeID = source.AxeID;
            result.Code = source.Code == null ? null : source.Code;
            result.CreationDate = source.CreationDate;
            result.CreationUserID = source.CreationUserID;
            result.Deleted = source.Deleted;
            result.ID = source.ID;
            result.ImpactRebillableValue = source.ImpactRebillableValue == null ? null : source.ImpactRebillableValue;
            result.MakeCommentMandatory = source.MakeCommentMandatory;
            result.ParentAxeValeurID = source.ParentAxeValeurID;
            // RestreintGrantings is copied independently of the Grantings list mapped below, so
            // the two values are not reconciled.
            result.RestreintGrantings = source.RestreintGrantings;
            result.TradCode = source.TradCode == null ? null : source.TradCode;
            result.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            result.UserCanChangeRebillable = source.UserCanChangeRebillable;
            result.ValidityDateFrom = source.ValidityDateFrom;
            result.ValidityDateTo = source.ValidityDateTo;
            result.Name = source.Name == null ? null : source.Name;
            result.ParentTradCode = source.ParentTradCode == null ? null : source.ParentTradCode;
            result.ParentCode = source.ParentCode == null ? null : source.ParentCode;
            result.CreatedBy = source.CreatedBy == null ? null : source.CreatedBy;
            // Grantings get a new list only when the source has one; null stays null.
            if (source.Grantings != null)
            {
                result.Grantings = MapToListOfGrantingsModel(source.Grantings);
            }
            else
            {
                result.Grantings = default(System.Collections.Generic.List<obsario.Model.GrantingsModel>);
            }

            // HasRepartition is copied independently of Repartition. If the source has
            // HasRepartition true and Repartition null, the copy has exactly the same combination.
            result.HasRepartition = source.HasRepartition;
            if (source.Repartition != null)
            {
                // The repartition groups are mapped into a new list, so edits to the copy's groups
                // list leave the source untouched.
                result.Repartition = MapToListOfExportAccountingAnalyticGroupModel(source.Repartition);
            }
            else
            {
                result.Repartition = default(System.Collections.Generic.List<obsario.Model.ExportAccountingAnalyticGroupModel>);
            }

            result.ExtraLabel = source.ExtraLabel == null ? null : source.ExtraLabel;
            result.ClientAddress = source.ClientAddress == null ? null : source.ClientAddress;
            return result;
        }

        /// <summary>
        /// Maps each axe value in order; null elements become null entries because
        /// MapToAxeValeurModel1 returns null for them.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.AxeValeurModel> MapToListOfAxeValeurModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.AxeValeurModel> source)
        {
            System.Collections.Generic.List<obsario.Model.AxeValeurModel> result = new System.Collections.Generic.List<obsario.Model.AxeValeurModel>(source.Count);
            foreach (obsario.Model.AxeValeurModel item in source)
            {
                result.Add(MapToAxeValeurModel1(item));
            }

            return result;
        }

        /// <summary>
        /// Copies one expense category limit, including its axe value grantings and its specific
        /// axe, and returns null for a null source.
        /// </summary>
        private obsario.Model.ExpenseCategoryLimitModel MapToExpenseCategoryLimitModel1(obsario.Model.ExpenseCategoryLimitModel source)
        {
            if (source == null)
            {
                return null;
            }

            obsario.Model.ExpenseCategoryLimitModel result = new obsario.Model.ExpenseCategoryLimitModel();
            result.Amount = source.Amount;
            result.AxeValeurID = source.AxeValeurID;
            result.CalculationMode = source.CalculationMode == null ? null : source.CalculationMode;
            result.ExpenseCategoryID = source.ExpenseCategoryID;
            result.ID = source.ID;
            result.IsAlert = source.IsAlert;
            // MaxProportionalAmount and MaxProportionalAmountCapped are copied separately, so the
            // copy keeps the source's pairing as-is.
            result.MaxProportionalAmount = source.MaxProportionalAmount;
            result.Period = source.Period == null ? null : source.Period;
            result.SpecificAxeID = source.SpecificAxeID;
            result.SpecificValue = source.SpecificValue == null ? null : source.SpecificValue;
            result.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            // Grantings are mapped only when present, since the list mapper would throw on a null
            // collection.
            if (source.AxeValeurGrantings != null)
            {
                result.AxeValeurGrantings = MapToListOfAxeValeurGrantingModel(source.AxeValeurGrantings);
            }
            else
            {
                result.AxeValeurGrantings = default(System.Collections.Generic.List<obsario.Model.AxeValeurGrantingModel>);
            }

            result.Code = source.Code == null ? null : source.Code;
            result.MaxProportionalAmountCapped = source.MaxProportionalAmountCapped;
            // The specific axe is mapped into a new AxeModel when set; SpecificAxeID above is
            // copied separately and not checked against it.
            if (source.SpecificAxe != null)
            {
                result.SpecificAxe = MapToAxeModel1(source.SpecificAxe);
            }
            else
            {
                result.SpecificAxe = default(obsario.Model.AxeModel);
            }

            return result;
        }

        /// <summary>
        /// Serves both the category's Limits and each display entry's
        /// ExpenseCategoryAxeValeurLimits. Capacity is source.Count and order is kept.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.ExpenseCategoryLimitModel> MapToListOfExpenseCategoryLimitModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.ExpenseCategoryLimitModel> source)
        {
            System.Collections.Generic.List<obsario.Model.ExpenseCategoryLimitModel> result = new System.Collections.Generic.List<obsario.Model.ExpenseCategoryLimitModel>(source.Count);
            foreach (obsario.Model.ExpenseCategoryLimitModel item in source)
            {
                result.Add(MapToExpenseCategoryLimitModel1(item));
            }

            return result;
        }

        /// <summary>
        /// Copies one axe limit display entry. For each of its four nested members, it maps the
        /// value when present and leaves null otherwise, and it returns null for a null source.
        /// </summary>
        private obsario.Model.ExpenseCategoryAxeLimitDisplayModel MapToExpenseCategoryAxeLimitDisplayModel(obsario.Model.ExpenseCategoryAxeLimitDisplayModel source)
        {
            if (source == null)
            {
                return null;
            }

            obsario.Model.ExpenseCategoryAxeLimitDisplayModel result = new obsario.Model.ExpenseCategoryAxeLimitDisplayModel();
            if (source.Axe != null)
            {
                result.Axe = MapToAxeModel1(source.Axe);
            }
            else
            {
                result.Axe = default(obsario.Model.AxeModel);
            }

            if (source.ExpenseCategoryAxeValeurLimits != null)
            {
                // Per-value limits reuse the same limit list mapper as the category's own Limits,
                // so both paths produce identical limit copies.
                result.ExpenseCategoryAxeValeurLimits = MapToListOfExpenseCategoryLimitModel(source.ExpenseCategoryAxeValeurLimits);
            }
            else
            {
                result.ExpenseCategoryAxeValeurLimits = default(System.Collections.Generic.List<obsario.Model.ExpenseCategoryLimitModel>);
            }

            if (source.ExpenseCategoryAxeValeurForfeits != null)
            {
                // Forfeits get a new list through MapToListOfAxeValeurForfeitModel when present.
                result.ExpenseCategoryAxeValeurForfeits = MapToListOfAxeValeurForfeitModel(source.ExpenseCategoryAxeValeurForfeits);
            }
            else
            {
                result.ExpenseCategoryAxeValeurForfeits = default(System.Collections.Generic.List<obsario.Model.AxeValeurForfeitModel>);
            }

            if (source.Company != null)
            {
                // The company is mapped through MapToCompanyModel1 only when set.
                result.Company = MapToCompanyModel1(source.Company);
            }
            else
            {
                result.Company = default(obsario.Model.CompanyModel);
            }

            return result;
        }

        /// <summary>
        /// Maps each display entry in order. The same source entry listed twice yields two separate
        /// copies, because each call creates a new object.
        /// </summary>
        private System.Collections.Generic.List<obsario.Model.ExpenseCategoryAxeLimitDisplayModel> MapToListOfExpenseCategoryAxeLimitDisplayModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.ExpenseCategoryAxeLimitDisplayModel> source)
        {
            System.Collections.Generic.List<obsario.Model.ExpenseCategoryAxeLimitDisplayModel> result = new System.Collections.Generic.List<obsario.Model.ExpenseCategoryAxeLimitDisplayModel>(source.Count);
            foreach (obsario.Model.ExpenseCategoryAxeLimitDisplayModel item in source)
            {
                result.Add(MapToExpenseCategoryAxeLimitDisplayModel(item));
            }

            return result;
        }
    }
}
