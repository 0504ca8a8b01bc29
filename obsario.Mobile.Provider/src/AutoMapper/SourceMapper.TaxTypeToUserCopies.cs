/*
 * Builds fresh copies of model objects, each of the same type as its source, for tax types and
 * rates, VAT export accounts, flat-rate deduction templates, category splits and accounts, role
 * permissions, documents, axis values, companies and users. Each single-object mapper creates a
 * new target, assigns the source's members one by one, and passes nested objects and lists to the
 * matching mapper. Each list mapper walks the source collection in order and calls its element
 * mapper once per item. A nested member that is null on the source is set to null on the target
 * instead of being mapped. Some single-object mappers return null for a null source; the document,
 * company, user and flat-rate template mappers have no such check, so their callers must test for
 * null first.
 */
using System;
using System.Collections.Generic;
using obsario.Model;
using System.Linq;

namespace obsario.Mobile.Provider.AutoMapper
{

    public partial class SourceMapper 
    {
    #region taxtype mapper
        /// <summary>
        /// Copies a tax type into a new TaxTypeModel. Scalars and references are assigned directly,
        /// and the Rates list is rebuilt through MapToListOfTaxRateModel, so the target gets its
        /// own list object that holds separately mapped rate entries.
        /// </summary>
        private TaxTypeModel MapToTaxTypeModel1(TaxTypeModel source)
        {
            // A null source gives a null result. This lets MapToListOfTaxTypeModel pass null
            // elements through without throwing, so they stay in the output at the same index.
            if (source == null)
            {
                return null;
            }

            var target = new TaxTypeModel();
            // For a reference member, the conditional yields exactly the source value, null or
            // not. The target therefore holds the same instance as the source, not a copy of it.
            // The same holds for every member assigned this way in the file.
            target.AccountingAccount = (source.AccountingAccount == null ? null : source.AccountingAccount);
            target.Activated = source.Activated;
            target.ExpenseReportTypeID = source.ExpenseReportTypeID;
            target.ID = source.ID;
            target.TradCode = (source.TradCode == null ? null : source.TradCode);
            target.UniqueID = (source.UniqueID == null ? null : source.UniqueID);
            target.Name = (source.Name == null ? null : source.Name);

            // The source list is mapped only when it is present, because MapToListOfTaxRateModel
            // reads source.Count and would throw on null. A missing list stays null on the target;
            // it does not become an empty list.
            if (source.Rates != null)
            {
                target.Rates = MapToListOfTaxRateModel(source.Rates);
            }
            else
            {
                // default of a list type is null, so this branch leaves Rates null on the target.
                target.Rates = default(List<TaxRateModel>);
            }

            return target;
        }

        /// <summary>
        /// Maps each tax type in iteration order into a new list. Example: a source of three items
        /// where the second is null gives a three-entry list whose second entry is null. The
        /// collection itself must not be null, because Count is read without a check.
        /// </summary>
        private List<TaxTypeModel> MapToListOfTaxTypeModel(IReadOnlyCollection<TaxTypeModel> source)
        {
            // The capacity is set from the source count, so adding exactly that many items never
            // makes the list grow its storage. An empty source gives an empty list with no error.
            var target = new List<TaxTypeModel>(source.Count);

            foreach (var item in source)
            {
                target.Add(MapToTaxTypeModel1(item));
            }

            return target;
        }
    #endregion


    #region exportaccspemultiaccountvatmodel mapper
        /// <summary>
        /// Copies a per-category VAT export account entry. It has only scalar and reference
        /// members, so the result shares any reference values with the source and creates no nested
        /// copies.
        /// </summary>
        private ExportAccSpeMultiAccountVATModel MapToExportAccSpeMultiAccountVATModel(ExportAccSpeMultiAccountVATModel source)
        {
            // A null source returns null. MapToListOfExportAccSpeMultiAccountVATModel relies on
            // this to keep null entries at their positions.
            if (source == null)
            {
                return null;
            }

            var target = new ExportAccSpeMultiAccountVATModel();
            target.AccountingAccount = (source.AccountingAccount == null ? null : source.AccountingAccount);
            target.CodeTaxe = (source.CodeTaxe == null ? null : source.CodeTaxe);
            target.ExpenseCategoryID = source.ExpenseCategoryID;
            target.ID = source.ID;
            target.TaxMode = (source.TaxMode == null ? null : source.TaxMode);
            target.TaxTypeID = source.TaxTypeID;

            return target;
        }

        /// <summary>
        /// Maps the collection element by element, keeping the source order and count; null items
        /// come back as null entries. The collection must be non-null because its Count is read
        /// first.
        /// </summary>
        private List<ExportAccSpeMultiAccountVATModel> MapToListOfExportAccSpeMultiAccountVATModel(IReadOnlyCollection<ExportAccSpeMultiAccountVATModel> source)
        {
            var target = new List<ExportAccSpeMultiAccountVATModel>(source.Count);

            foreach (var item in source)
            {
                target.Add(MapToExportAccSpeMultiAccountVATModel(item));
            }

            return target;
        }
    #endregion


    #region flatratededuction mapper
        /// <summary>
        /// Copies a flat-rate deduction template together with its amount list. There is no null
        /// check on source, so a null argument throws on the first member access. Callers must pass
        /// a non-null template.
        /// </summary>
        private FlatRateDeductionTemplateModel MapToFlatRateDeductionTemplateModel1(FlatRateDeductionTemplateModel source)
        {
            var target = new FlatRateDeductionTemplateModel();
            target.AccountID = source.AccountID;
            target.CreationDate = source.CreationDate;
            target.Deleted = source.Deleted;
            target.ID = source.ID;
            target.Name = (source.Name == null ? null : source.Name);
            target.UniqueID = (source.UniqueID == null ? null : source.UniqueID);

            // Only a present list is rebuilt through
            // MapToListOfFlatRateDeductionTemplateAmountModel, because that method dereferences
            // the collection. An absent list stays null rather than becoming an empty list.
            if (source.FlatRateDeductionTemplateAmounts != null)
            {
                target.FlatRateDeductionTemplateAmounts = MapToListOfFlatRateDeductionTemplateAmountModel(source.FlatRateDeductionTemplateAmounts);
            }
            else
            {
                target.FlatRateDeductionTemplateAmounts = default(List<FlatRateDeductionTemplateAmountModel>);
            }

            return target;
        }
    #endregion


    #region expensecategorydefaultsplit mapper
        /// <summary>
        /// Copies a default split rule for an expense category. The two foreign-key IDs are copied
        /// as values, and the two navigation objects are mapped separately through
        /// MapToExpenseCategoryModel1.
        /// </summary>
        private ExpenseCategorieDefaultSplitModel MapToExpenseCategorieDefaultSplitModel(ExpenseCategorieDefaultSplitModel source)
        {
            if (source == null)
            {
                // A null split entry maps to null, so MapToListOfExpenseCategorieDefaultSplitModel
                // preserves null entries instead of failing.
                return null;
            }

            var target = new ExpenseCategorieDefaultSplitModel();
            target.ExpenseCategoryIDToSplit = source.ExpenseCategoryIDToSplit;
            target.ExpenseCategoryParentID = source.ExpenseCategoryParentID;
            target.ID = source.ID;
            target.Order = source.Order;

            // MapToExpenseCategoryModel1 is called only for a non-null parent. A null navigation
            // object stays null even if ExpenseCategoryParentID holds a value, so the ID and the
            // object can differ on the target exactly as they did on the source.
            if (source.ExpenseCategoryParent != null)
            {
                target.ExpenseCategoryParent = MapToExpenseCategoryModel1(source.ExpenseCategoryParent);
            }
            else
            {
                target.ExpenseCategoryParent = default(ExpenseCategoryModel);
            }


            // The category to split gets the same null guard and its own
            // MapToExpenseCategoryModel1 call, separate from the parent's.
            if (source.ExpenseCategoryToSplit != null)
            {
                target.ExpenseCategoryToSplit = MapToExpenseCategoryModel1(source.ExpenseCategoryToSplit);
            }
            else
            {
                target.ExpenseCategoryToSplit = default(ExpenseCategoryModel);
            }

            return target;
        }

        /// <summary>
        /// Keeps the source order of the split entries, which may matter alongside their Order
        /// property; this method does not sort by Order. The collection must not be null because
        /// Count is read first.
        /// </summary>
        private List<ExpenseCategorieDefaultSplitModel> MapToListOfExpenseCategorieDefaultSplitModel(IReadOnlyCollection<ExpenseCategorieDefaultSplitModel> source)
        {
            var target = new List<ExpenseCategorieDefaultSplitModel>(source.Count);

            foreach (var item in source)
            {
                target.Add(MapToExpenseCategorieDefaultSplitModel(item));
            }

            return target;
        }
    #endregion


    #region expensecategoryaccountingaccount mapper
        /// <summary>
        /// Copies one accounting account assignment of an expense category, including its axis,
        /// axis value and company IDs, and its Deleted flag. There are no nested objects, so no
        /// other mapper is involved.
        /// </summary>
        private ExpenseCategoryAccountingAccountModel MapToExpenseCategoryAccountingAccountModel1(ExpenseCategoryAccountingAccountModel source)
        {
            if (source == null)
            {
                // Returning null here lets the list mapper carry null entries through unchanged.
                return null;
            }

            var target = new ExpenseCategoryAccountingAccountModel();
            target.Account = (source.Account == null ? null : source.Account);
            target.AxeID = source.AxeID;
            target.AxeValeurID = source.AxeValeurID;
            target.CompanyID = source.CompanyID;
            target.Deleted = source.Deleted;
            target.ExpenseCategoryID = source.ExpenseCategoryID;
            target.ID = source.ID;
            target.UniqueID = (source.UniqueID == null ? null : source.UniqueID);

            return target;
        }

        /// <summary>
        /// One output entry per source entry in enumeration order. A null collection throws on
        /// Count, so callers check for null first, as the single-object mappers do before they call
        /// list mappers.
        /// </summary>
        private List<ExpenseCategoryAccountingAccountModel> MapToListOfExpenseCategoryAccountingAccountModel(IReadOnlyCollection<ExpenseCategoryAccountingAccountModel> source)
        {
            var target = new List<ExpenseCategoryAccountingAccountModel>(source.Count);

            foreach (var item in source)
            {
                target.Add(MapToExpenseCategoryAccountingAccountModel1(item));
            }

            return target;
        }
    #endregion


    #region rolepermission mapper
        /// <summary>
        /// Copies a role permission. Permission and PermissionGroup are assigned as references
        /// shared with the source, and ID and RoleID are copied as values.
        /// </summary>
        private RolePermissionModel MapToRolePermissionModel1(RolePermissionModel source)
        {
            if (source == null)
            {
                // A null permission maps to null, which keeps null entries in
                // MapToListOfRolePermissionModel at their index.
                return null;
            }

            var target = new RolePermissionModel();
            target.ID = source.ID;
            target.Permission = (source.Permission == null ? null : source.Permission);
            target.PermissionGroup = (source.PermissionGroup == null ? null : source.PermissionGroup);
            target.RoleID = source.RoleID;

            return target;
        }

        /// <summary>
        /// Builds a list the size of the source collection, mapping each permission in turn. Order
        /// and count are preserved.
        /// </summary>
        private List<RolePermissionModel> MapToListOfRolePermissionModel(IReadOnlyCollection<RolePermissionModel> source)
        {
            var target = new List<RolePermissionModel>(source.Count);

            foreach (var item in source)
            {
                target.Add(MapToRolePermissionModel1(item));
            }

            return target;
        }
    #endregion


    #region document mapper
        /// <summary>
        /// Copies a document record: its archiving, probating, hash, date and source metadata, plus
        /// the owner and real-owner users. There is no null check on source; callers must pass a
        /// non-null document, otherwise the first property read throws.
        /// </summary>
        private DocumentModel MapToDocumentModel1(DocumentModel source)
        {
            var target = new DocumentModel();
            target.AIGenerator = (source.AIGenerator == null ? null : source.AIGenerator);
            target.Deleted = source.Deleted;
            target.ExternalArchivingCheckDate = source.ExternalArchivingCheckDate;
            target.ExternalArchivingLastAttemptDate = source.ExternalArchivingLastAttemptDate;
            target.ExternalArchivingModule = (source.ExternalArchivingModule == null ? null : source.ExternalArchivingModule);
            target.ExternalArchivingProbatingHash = (source.ExternalArchivingProbatingHash == null ? null : source.ExternalArchivingProbatingHash);
            target.ExternalArchivingProcessDate = source.ExternalArchivingProcessDate;
            target.ExternalArchivingRequestDate = source.ExternalArchivingRequestDate;
            target.ExternalArchivingResultData = (source.ExternalArchivingResultData == null ? null : source.ExternalArchivingResultData);
            target.FileExistsOnServer = source.FileExistsOnServer;
            target.Filename = (source.Filename == null ? null : source.Filename);
            // ID goes through the same null conditional as the other reference members, so here it
            // is a reference or nullable type, unlike the plain ID copies in most other mappers in
            // this file.
            target.ID = (source.ID == null ? null : source.ID);
            target.InitialGetDate = source.InitialGetDate;
            target.InitialHash = (source.InitialHash == null ? null : source.InitialHash);
            target.IsAIGenerated = source.IsAIGenerated;
            target.JpgToPdfTransformationDate = source.JpgToPdfTransformationDate;
            target.OwnerID = source.OwnerID;
            target.ProbatingAttempt = source.ProbatingAttempt;
            target.ProbatingPdfHash = (source.ProbatingPdfHash == null ? null : source.ProbatingPdfHash);
            target.ProbatingProcessDate = source.ProbatingProcessDate;
            target.ProbatingRequestDate = source.ProbatingRequestDate;
            target.RealOwnerID = source.RealOwnerID;
            target.ReferenceType = source.ReferenceType;
            target.Source = (source.Source == null ? null : source.Source);
            target.Type = (source.Type == null ? null : source.Type);
            target.UploadDate = source.UploadDate;
            target.CreationPlatform = source.CreationPlatform;
            target.IsReceipt = source.IsReceipt;
            target.OriginalFileName = (source.OriginalFileName == null ? null : source.OriginalFileName);
            target.MasterType = (source.MasterType == null ? null : source.MasterType);

            // Owner is mapped only when present, because MapToUserModel1 has no null check of its
            // own and would throw on a null argument.
            if (source.Owner != null)
            {
                target.Owner = MapToUserModel1(source.Owner);
            }
            else
            {
                target.Owner = default(UserModel);
            }

            // RealOwner is mapped on its own path. When Owner and RealOwner are the same instance
            // on the source, MapToUserModel1 is called twice, so the target gets two separate user
            // copies rather than one shared one.
            if (source.RealOwner != null)
            {
                target.RealOwner = MapToUserModel1(source.RealOwner);
            }
            else
            {
                target.RealOwner = default(UserModel);
            }

            return target;
        }
    #endregion




    #region axevaleurgranting mapper
        /// <summary>
        /// Copies an axis-value granting: the axis-value ID, the entity ID, the ID and the last
        /// modification date. The identifier property is spelled Id here, not ID as in the other
        /// models.
        /// </summary>
        private AxeValeurGrantingModel MapToAxeValeurGrantingModel1(AxeValeurGrantingModel source)
        {
            if (source == null)
            {
                // A null granting maps to null, which MapToListOfAxeValeurGrantingModel relies on
                // for null elements.
                return null;
            }

            var target = new AxeValeurGrantingModel();
            target.AxeValeurID = source.AxeValeurID;
            target.EntityID = source.EntityID;
            target.Id = source.Id;
            target.LastModificationDate = source.LastModificationDate;

            return target;
        }

        /// <summary>
        /// Rebuilds the grantings list with the same count and order as the source. It is called
        /// from MapToAxeValeurForfeitModel1 only after that method has checked the list for null.
        /// </summary>
        private List<AxeValeurGrantingModel> MapToListOfAxeValeurGrantingModel(IReadOnlyCollection<AxeValeurGrantingModel> source)
        {
            var target = new List<AxeValeurGrantingModel>(source.Count);

            foreach (var item in source)
            {
                target.Add(MapToAxeValeurGrantingModel1(item));
            }

            return target;
        }
    #endregion


    #region axevaleurforfeit mapper
        /// <summary>
        /// Copies a forfeit amount attached to an axis value and an expense category, together with
        /// its grantings list. ForfeitAmount is copied as a value.
        /// </summary>
        private AxeValeurForfeitModel MapToAxeValeurForfeitModel1(AxeValeurForfeitModel source)
        {
            if (source == null)
            {
                return null;
            }

            var target = new AxeValeurForfeitModel();
            target.AxeValeurID = source.AxeValeurID;
            target.ExpenseCategoryID = source.ExpenseCategoryID;
            target.ForfeitAmount = source.ForfeitAmount;
            target.ID = source.ID;
            target.UniqueID = (source.UniqueID == null ? null : source.UniqueID);

            // The grantings list is rebuilt only when present, giving the target a list object
            // separate from the source's. A null list stays null.
            if (source.AxeValeurGrantings != null)
            {
                target.AxeValeurGrantings = MapToListOfAxeValeurGrantingModel(source.AxeValeurGrantings);
            }
            else
            {
                target.AxeValeurGrantings = default(List<AxeValeurGrantingModel>);
            }

            return target;
        }

        /// <summary>
        /// Maps forfeits in order. Each element goes through MapToAxeValeurForfeitModel1, which in
        /// turn rebuilds that element's grantings list, so the whole structure is two levels of new
        /// lists.
        /// </summary>
        private List<AxeValeurForfeitModel> MapToListOfAxeValeurForfeitModel(IReadOnlyCollection<AxeValeurForfeitModel> source)
        {
            var target = new List<AxeValeurForfeitModel>(source.Count);

            foreach (var item in source)
            {
                target.Add(MapToAxeValeurForfeitModel1(item));
            }

            return target;
        }
    #endregion


    #region company mapper
        /// <summary>
        /// Copies a company with its settings, then maps its nested lists and objects. There is no
        /// null check on source; a null argument throws at the first property read, so callers test
        /// for null before calling.
        /// </summary>
        private CompanyModel MapToCompanyModel1(CompanyModel source)
        {
            var target = new CompanyModel();
            target.AccountingConnectorIdentifier = (source.AccountingConnectorIdentifier == null ? null : source.AccountingConnectorIdentifier);
            target.AccountingNotificationDisabled = source.AccountingNotificationDisabled;
            target.Address = (source.Address == null ? null : source.Address);
            target.AutoAccounting = source.AutoAccounting;
            target.BankName = (source.BankName == null ? null : source.BankName);
            target.CompanyCode = (source.CompanyCode == null ? null : source.CompanyCode);
            target.CounterPartAccount = (source.CounterPartAccount == null ? null : source.CounterPartAccount);
            target.CountryID = source.CountryID;
            target.DateFormatID = source.DateFormatID;
            target.DelayForStatusPaid = source.DelayForStatusPaid;
            target.DeviseID = source.DeviseID;
            target.ExportCreateAccountingFile = source.ExportCreateAccountingFile;
            target.ExportCreateTransfertFile = source.ExportCreateTransfertFile;
            target.ExternalArchivingFirstName = (source.ExternalArchivingFirstName == null ? null : source.ExternalArchivingFirstName);
            target.ExternalArchivingLastName = (source.ExternalArchivingLastName == null ? null : source.ExternalArchivingLastName);
            target.ExternalArchivingModuleData = (source.ExternalArchivingModuleData == null ? null : source.ExternalArchivingModuleData);
            target.ExternalDocumentationName = (source.ExternalDocumentationName == null ? null : source.ExternalDocumentationName);
            target.ExternalDocumentationUrl = (source.ExternalDocumentationUrl == null ? null : source.ExternalDocumentationUrl);
            target.ForeignExpenseConvRateBonus = source.ForeignExpenseConvRateBonus;
            target.IntracommunityVAT = (source.IntracommunityVAT == null ? null : source.IntracommunityVAT);
            target.IsExpertComptableClient = source.IsExpertComptableClient;
            target.KeepTaxeEvenIfDifferentCurrency = source.KeepTaxeEvenIfDifferentCurrency;
            target.Lat = source.Lat;
            target.Lng = source.Lng;
            target.LogoID = (source.LogoID == null ? null : source.LogoID);
            target.MileageRebillableDefaultPrice = source.MileageRebillableDefaultPrice;
            target.MileageRebillablePriceMethod = (source.MileageRebillablePriceMethod == null ? null : source.MileageRebillablePriceMethod);
            target.PredictiveVerificationForfeitScore = source.PredictiveVerificationForfeitScore;
            target.PredictiveVerificationMileageType = (source.PredictiveVerificationMileageType == null ? null : source.PredictiveVerificationMileageType);
            target.PredictiveVerificationRank2MinimumConfidence = source.PredictiveVerificationRank2MinimumConfidence;
            target.PredictiveVerificationRank3MaximumAmount = source.PredictiveVerificationRank3MaximumAmount;
            target.PredictiveVerificationRank3MinimumConfidence = source.PredictiveVerificationRank3MinimumConfidence;
            target.RegistrationNumber = (source.RegistrationNumber == null ? null : source.RegistrationNumber);
            target.RoutingNumber = (source.RoutingNumber == null ? null : source.RoutingNumber);
            target.SepaFileName = (source.SepaFileName == null ? null : source.SepaFileName);
            target.SepaFileNameAdvances = (source.SepaFileNameAdvances == null ? null : source.SepaFileNameAdvances);
            target.SepaLabelOnBankReceipt = (source.SepaLabelOnBankReceipt == null ? null : source.SepaLabelOnBankReceipt);
            target.TaxpayerIdentificationNumber = (source.TaxpayerIdentificationNumber == null ? null : source.TaxpayerIdentificationNumber);
            target.ToleranceBeforeAccountingProcess = source.ToleranceBeforeAccountingProcess;
            target.UsersCanInputBankInfo = source.UsersCanInputBankInfo;
            target.CountryFlag = (source.CountryFlag == null ? null : source.CountryFlag);
            target.CountryCaption = (source.CountryCaption == null ? null : source.CountryCaption);
            target.AccountID = source.AccountID;

            // Each nested company list is mapped only when it is non-null, because the list
            // mappers read Count without a check. A null list stays null on the target.
            if (source.CompanyAccountNumbers != null)
            {
                target.CompanyAccountNumbers = MapToListOfCompanyAccountNumberModel(source.CompanyAccountNumbers);
            }
            else
            {
                target.CompanyAccountNumbers = default(List<CompanyAccountNumberModel>);
            }


            if (source.SmartScanExcludedTerms != null)
            {
                target.SmartScanExcludedTerms = MapToListOfSmartScanExcludedTermModel(source.SmartScanExcludedTerms);
            }
            else
            {
                target.SmartScanExcludedTerms = default(List<SmartScanExcludedTermModel>);
            }


            if (source.CompanyParameters != null)
            {
                target.CompanyParameters = MapToListOfCompanyParameterModel(source.CompanyParameters);
            }
            else
            {
                target.CompanyParameters = default(List<CompanyParameterModel>);
            }

            // The invoice parameter is a single nested object, not a list. It goes through
            // MapToCompanyInvoiceParameterModel1 only when present and is otherwise left null.
            if (source.InvoiceParameter != null)
            {
                target.InvoiceParameter = MapToCompanyInvoiceParameterModel1(source.InvoiceParameter);
            }
            else
            {
                target.InvoiceParameter = default(CompanyInvoiceParameterModel);
            }

            // These three scalars are assigned between the nested-object blocks, but the
            // assignment order has no effect: each statement sets an independent property of the
            // new target.
            target.IsCompanyBicOptional = source.IsCompanyBicOptional;
            target.IsEmployeeBicOptional = source.IsEmployeeBicOptional;
            target.AutoAccountingBatchSize = source.AutoAccountingBatchSize;

            if (source.AutomaticAccountings != null)
            {
                target.AutomaticAccountings = MapToListOfAutomaticAccountingModel(source.AutomaticAccountings);
            }
            else
            {
                target.AutomaticAccountings = default(List<AutomaticAccountingModel>);
            }

            // CompanyBankTransfer is mapped through MapToCompanyBankTransferModel. Its name has no
            // numeric suffix, unlike most single-object mappers called in this file.
            if (source.CompanyBankTransfer != null)
            {
                target.CompanyBankTransfer = MapToCompanyBankTransferModel(source.CompanyBankTransfer);
            }
            else
            {
                target.CompanyBankTransfer = default(CompanyBankTransferModel);
            }

            // SepaFileNameAdvancesOrDefault is assigned from the source's value as it stands, even
            // though SepaFileNameAdvances was already copied above. Both are assigned
            // independently.
            target.SepaFileNameAdvancesOrDefault = (source.SepaFileNameAdvancesOrDefault == null ? null : source.SepaFileNameAdvancesOrDefault);

            if (source.ExpenseCategoryPaymentMethodSettingCompanies != null)
            {
                target.ExpenseCategoryPaymentMethodSettingCompanies = MapToListOfExpenseCategoryPaymentMethodSettingCompanyModel(source.ExpenseCategoryPaymentMethodSettingCompanies);
            }
            else
            {
                target.ExpenseCategoryPaymentMethodSettingCompanies = default(List<ExpenseCategoryPaymentMethodSettingCompanyModel>);
            }

            // The identity members ID, Name and UniqueID are set last. Nothing earlier in this
            // method reads them, so placing them here has no effect on the result.
            target.ID = source.ID;
            target.Name = (source.Name == null ? null : source.Name);
            target.UniqueID = (source.UniqueID == null ? null : source.UniqueID);

            return target;
        }
    #endregion


    #region taxrate mapper
        /// <summary>
        /// Copies a tax rate: its start date, country, ID, rate and parent tax type ID. All are
        /// assigned directly, so the result holds no new nested objects.
        /// </summary>
        private TaxRateModel MapToTaxRateModel1(TaxRateModel source)
        {
            if (source == null)
            {
                // A null rate maps to null. This is what keeps null entries intact when
                // MapToTaxTypeModel1 maps a Rates list through MapToListOfTaxRateModel.
                return null;
            }

            var target = new TaxRateModel();
            target.AppliesFrom = source.AppliesFrom;
            target.CountryID = source.CountryID;
            target.ID = source.ID;
            target.Rate = source.Rate;
            target.TaxTypeID = source.TaxTypeID;

            return target;
        }

        /// <summary>
        /// Maps every rate in source order into a new list sized to the source count. Example: two
        /// rates give a two-entry list whose entries are new TaxRateModel instances.
        /// </summary>
        private List<TaxRateModel> MapToListOfTaxRateModel(IReadOnlyCollection<TaxRateModel> source)
        {
            var target = new List<TaxRateModel>(source.Count);

            foreach (var item in source)
            {
                target.Add(MapToTaxRateModel1(item));
            }

            return target;
        }
    #endregion


    #region flatratedeductiontemplateamount mapper
        /// <summary>
        /// Copies one dated amount of a flat-rate deduction template; Amount and AppliesFrom are
        /// copied as values.
        /// </summary>
        private FlatRateDeductionTemplateAmountModel MapToFlatRateDeductionTemplateAmountModel1(FlatRateDeductionTemplateAmountModel source)
        {
            if (source == null)
            {
                // A null amount maps to null, so null entries in a template's amounts list survive
                // mapping at the same position.
                return null;
            }

            var target = new FlatRateDeductionTemplateAmountModel();
            target.Amount = source.Amount;
            target.AppliesFrom = source.AppliesFrom;
            target.FlatRateDeductionTemplateID = source.FlatRateDeductionTemplateID;
            target.ID = source.ID;

            return target;
        }

        /// <summary>
        /// Preserves the source count and order of the template amounts; it is called from
        /// MapToFlatRateDeductionTemplateModel1 only for non-null lists.
        /// </summary>
        private List<FlatRateDeductionTemplateAmountModel> MapToListOfFlatRateDeductionTemplateAmountModel(IReadOnlyCollection<FlatRateDeductionTemplateAmountModel> source)
        {
            var target = new List<FlatRateDeductionTemplateAmountModel>(source.Count);

            foreach (var item in source)
            {
                target.Add(MapToFlatRateDeductionTemplateAmountModel1(item));
            }

            return target;
        }
    #endregion


    #region user mapper
        /// <summary>
        /// Copies a user: profile, bank, notification, measurement and location settings, then
        /// role, entity, axis pre-fill, parameter, payload and scheduled change data. There is no
        /// null check on source; MapToDocumentModel1 checks Owner and RealOwner before calling, and
        /// any other caller must do the same.
        /// </summary>
        private UserModel MapToUserModel1(UserModel source)
        {
            var target = new UserModel();
            target.AccountingAuxiliaryAccount = (source.AccountingAuxiliaryAccount == null ? null : source.AccountingAuxiliaryAccount);
            target.AccountNumber = (source.AccountNumber == null ? null : source.AccountNumber);
            target.ActivationDate = source.ActivationDate;
            target.ApprovalExempted = source.ApprovalExempted;
            target.AvatarID = (source.AvatarID == null ? null : source.AvatarID);
            target.BankName = (source.BankName == null ? null : source.BankName);
            target.CanCreatePersonnalCar = source.CanCreatePersonnalCar;
            target.CanDefineHisAnalytics = (source.CanDefineHisAnalytics == null ? null : source.CanDefineHisAnalytics);
            target.CanRaiseLimitAmountCards = source.CanRaiseLimitAmountCards;
            target.CanRaiseLimits = source.CanRaiseLimits;
            target.CompanyID = source.CompanyID;
            target.CPAccountForProNonReimbursable = (source.CPAccountForProNonReimbursable == null ? null : source.CPAccountForProNonReimbursable);
            target.CreationDate = source.CreationDate;
            target.Culture = (source.Culture == null ? null : source.Culture);
            target.CurrencyBeforeAmount = source.CurrencyBeforeAmount;
            target.DateFormatID = source.DateFormatID;
            target.DefaultCostCenterID = source.DefaultCostCenterID;
            target.DefaultExpenseReportTypeID = source.DefaultExpenseReportTypeID;
            target.DefaultReceiptSize = (source.DefaultReceiptSize == null ? null : source.DefaultReceiptSize);
            target.DeviseID = source.DeviseID;
            target.DistanceMeasureIsKm = source.DistanceMeasureIsKm;
            target.EmailWhenManagerApproves = source.EmailWhenManagerApproves;
            target.EmailWhenManagerRejects = source.EmailWhenManagerRejects;
            target.EmailWhenNDFPayed = source.EmailWhenNDFPayed;
            target.EmailWhenNDFSubmited = source.EmailWhenNDFSubmited;
            target.EmailWhenNeedToAccountNDF = source.EmailWhenNeedToAccountNDF;
            target.EmailWhenNeedToApproveNDF = source.EmailWhenNeedToApproveNDF;
            target.EmailWhenNeedToVerifyNDF = source.EmailWhenNeedToVerifyNDF;
            target.EmployeeNumber = (source.EmployeeNumber == null ? null : source.EmployeeNumber);
            target.FirstName = (source.FirstName == null ? null : source.FirstName);
            target.GeneratedMail = source.GeneratedMail;
            target.GotCompanyCard = source.GotCompanyCard;
            target.GotProPayment = source.GotProPayment;
            target.GotTicketRestaurant = source.GotTicketRestaurant;
            target.HomeAddress = (source.HomeAddress == null ? null : source.HomeAddress);
            target.HomeLat = source.HomeLat;
            target.HomeLng = source.HomeLng;
            target.HomePlaceID = (source.HomePlaceID == null ? null : source.HomePlaceID);
            target.HomeWorkDistance = source.HomeWorkDistance;
            target.InvalidMail = source.InvalidMail;
            target.JobTitle = (source.JobTitle == null ? null : source.JobTitle);
            target.GalratixID = source.GalratixID;
            target.LastAccessTime = source.LastAccessTime;
            target.LastName = (source.LastName == null ? null : source.LastName);
            target.Login = (source.Login == null ? null : source.Login);
            target.Mail = (source.Mail == null ? null : source.Mail);
            target.ManagerID = source.ManagerID;
            target.MaxLimitAmountCards = source.MaxLimitAmountCards;
            target.NeedPasswordReset = source.NeedPasswordReset;
            // Password and SecuritySalt are assigned like any other reference member, so the copy
            // holds the same values as the source.
            target.Password = (source.Password == null ? null : source.Password);
            target.PersonnalCarHaveToBeapproved = source.PersonnalCarHaveToBeapproved;
            target.PhoneNumberMobile = (source.PhoneNumberMobile == null ? null : source.PhoneNumberMobile);
            target.PhoneNumberPro = (source.PhoneNumberPro == null ? null : source.PhoneNumberPro);
            target.PreFillCurrency = source.PreFillCurrency;
            target.RefundType = (source.RefundType == null ? null : source.RefundType);
            target.RemoveHomeWorkDistance = source.RemoveHomeWorkDistance;
            target.RoleID = source.RoleID;
            target.RoutingNumber = (source.RoutingNumber == null ? null : source.RoutingNumber);
            target.SecuritySalt = (source.SecuritySalt == null ? null : source.SecuritySalt);
            target.State = (source.State == null ? null : source.State);
            target.SwiftOrBic = (source.SwiftOrBic == null ? null : source.SwiftOrBic);
            target.TaxpayerIdentificationNumber = (source.TaxpayerIdentificationNumber == null ? null : source.TaxpayerIdentificationNumber);
            target.UserProfileID = source.UserProfileID;
            target.VolumeMeasureIsLiter = source.VolumeMeasureIsLiter;
            target.VolumeMeasureUnit = (source.VolumeMeasureUnit == null ? null : source.VolumeMeasureUnit);
            target.WorkAddress = (source.WorkAddress == null ? null : source.WorkAddress);
            target.WorkLat = source.WorkLat;
            target.WorkLng = source.WorkLng;
            target.WorkPlaceID = (source.WorkPlaceID == null ? null : source.WorkPlaceID);
            target.ID = source.ID;
            target.Name = (source.Name == null ? null : source.Name);
            target.UniqueID = (source.UniqueID == null ? null : source.UniqueID);
            target.AccountID = source.AccountID;
            target.Deleted = source.Deleted;

            // UserRole is mapped through MapToRoleModel1 only when present; otherwise it is set to
            // null.
            if (source.UserRole != null)
            {
                target.UserRole = MapToRoleModel1(source.UserRole);
            }
            else
            {
                target.UserRole = default(RoleModel);
            }

            // ToList creates a new List<int> holding the same integers, so later changes to the
            // target's list do not affect the source's collection.
            if (source.ParentEntities != null)
            {
                target.ParentEntities = source.ParentEntities.ToList();
            }
            else
            {
                target.ParentEntities = default(List<int>);
            }

            // ParentEntitiesCode is mapped through MapToListOfString, while AddToPayload and
            // ExcludeFromJsonResult below use MapToListOfString1. These are two different methods,
            // each chosen for its member.
            if (source.ParentEntitiesCode != null)
            {
                target.ParentEntitiesCode = MapToListOfString(source.ParentEntitiesCode);
            }
            else
            {
                target.ParentEntitiesCode = default(List<string>);
            }


            target.ManagerMail = (source.ManagerMail == null ? null : source.ManagerMail);

            if (source.AxesPreFill != null)
            {
                target.AxesPreFill = MapToListOfAxePreFillModel(source.AxesPreFill);
            }
            else
            {
                target.AxesPreFill = default(List<AxePreFillModel>);
            }


            if (source.UserParameters != null)
            {
                target.UserParameters = MapToListOfUserParameterModel(source.UserParameters);
            }
            else
            {
                target.UserParameters = default(List<UserParameterModel>);
            }

            target.CanManageAllCompanies = source.CanManageAllCompanies;
            target.AuditActiveUser = source.AuditActiveUser;
            target.AuditUserActions = source.AuditUserActions;

            // AddToPayload is declared as ICollection<string>, so its null branch uses default of
            // that interface type, which is still null.
            if (source.AddToPayload != null)
            {
                target.AddToPayload = MapToListOfString1(source.AddToPayload);
            }
            else
            {
                target.AddToPayload = default(ICollection<string>);
            }

            if (source.ExcludeFromJsonResult != null)
            {
                target.ExcludeFromJsonResult = MapToListOfString1(source.ExcludeFromJsonResult);
            }
            else
            {
                target.ExcludeFromJsonResult = default(ICollection<string>);
            }

            // Payload is assigned directly, without the null conditional and without a mapper, so
            // the target holds whatever value the source has.
            target.Payload = source.Payload;
            target.UseSsoAuthMode = source.UseSsoAuthMode;
            target.HasAdvancePaymentManualAffected = source.HasAdvancePaymentManualAffected;
            target.HasAdvancePaymentManualHybridTimeout = source.HasAdvancePaymentManualHybridTimeout;

            // The scheduled company change is mapped only when present, because
            // MapToUserCompanyChangeModel1 is called only on this guarded path.
            if (source.ScheduledCompanyChange != null)
            {
                target.ScheduledCompanyChange = MapToUserCompanyChangeModel1(source.ScheduledCompanyChange);
            }
            else
            {
                target.ScheduledCompanyChange = default(UserCompanyChangeModel);
            }

            target.HasCompanyChanged = source.HasCompanyChanged;

            // The scheduled profile change follows the same pattern, going through
            // MapToUserProfileChangeModel1 when non-null and set to null otherwise.
            if (source.ScheduledProfileChange != null)
            {
                target.ScheduledProfileChange = MapToUserProfileChangeModel1(source.ScheduledProfileChange);
            }
            else
            {
                target.ScheduledProfileChange = default(UserProfileChangeModel);
            }

            return target;
        }
    #endregion
    }
}
