/*
 * Produces new model instances that carry the same values as a given instance of the same type.
 * Nullable properties go through `x == null ? null : x`, which yields the source value in both
 * branches and so acts as a plain assignment. Nested objects and collections are rebuilt through
 * the matching helper in this class, so the top-level object and each nested object these helpers
 * create are new instances. Single-object mappers whose callers always pass a non-null value skip
 * the null test, while the others return null for null. Each list mapper keeps the count and order
 * of its source and passes every item, null or not, to the single-item mapper.
 */
namespace obsario.Mobile.Core.ViewModels.Mapping
{
    public static partial class CoreMapper
    {
        /// <summary>
        /// Returns a new StatusModel with the same AccountID, Color, codes, ID, UniqueID and
        /// StatusDisplay as the source. There is no null test, so a null source throws a
        /// NullReferenceException on the first property read, and the caller must check for null
        /// first. The conditionals on Color, the trad codes, UniqueID and StatusDisplay select the
        /// source value whether or not it is null, so null passes through unchanged.
        /// </summary>
        private static obsario.Model.StatusModel MapToStatusModel(obsario.Model.StatusModel source)
        {
            return new obsario.Model.StatusModel()
            {
                AccountID = source.AccountID,
                Color = source.Color == null ? null : source.Color,
                ID = source.ID,
                IsCorpoAndMore = source.IsCorpoAndMore,
                TimelineTradCode = source.TimelineTradCode == null ? null : source.TimelineTradCode,
                TradCode = source.TradCode == null ? null : source.TradCode,
                UniqueID = source.UniqueID == null ? null : source.UniqueID,
                Code = source.Code,
                StatusDisplay = source.StatusDisplay == null ? null : source.StatusDisplay
            };
        }
        /// <summary>
        /// Returns a new UserLightModel built from a flat set of user, manager, role, company and
        /// unit-preference fields. Nothing nested is mapped, so the result references no other
        /// model built here. A null source throws when ID is read, because there is no guard. Any
        /// property of UserLightModel not listed in the initializer keeps whatever value the
        /// constructor gives it.
        /// </summary>
        private static obsario.Model.UserLightModel MapToUserLightModel(obsario.Model.UserLightModel source)
        {
            return new obsario.Model.UserLightModel()
            {
                ID = source.ID,
                State = source.State == null ? null : source.State,
                CompanyID = source.CompanyID,
                ManagerLastName = source.ManagerLastName == null ? null : source.ManagerLastName,
                Mail = source.Mail == null ? null : source.Mail,
                FirstName = source.FirstName == null ? null : source.FirstName,
                LastName = source.LastName == null ? null : source.LastName,
                Login = source.Login == null ? null : source.Login,
                RoleID = source.RoleID,
                UserProfileID = source.UserProfileID,
                ManagerMail = source.ManagerMail == null ? null : source.ManagerMail,
                ManagerFirstName = source.ManagerFirstName == null ? null : source.ManagerFirstName,
                RoleTradCode = source.RoleTradCode == null ? null : source.RoleTradCode,
                ProfileTradCode = source.ProfileTradCode == null ? null : source.ProfileTradCode,
                CompanyName = source.CompanyName == null ? null : source.CompanyName,
                ManagerID = source.ManagerID,
                AvatarID = source.AvatarID == null ? null : source.AvatarID,
                Deleted = source.Deleted,
                DeviseID = source.DeviseID,
                DistanceMeasureIsKm = source.DistanceMeasureIsKm,
                VolumeMeasureUnit = source.VolumeMeasureUnit == null ? null : source.VolumeMeasureUnit,
                VolumeMeasureIsLiter = source.VolumeMeasureIsLiter,
                CurrencyBeforeAmount = source.CurrencyBeforeAmount,
                AccountID = source.AccountID,
                Culture = source.Culture == null ? null : source.Culture,
                DateFormatID = source.DateFormatID,
                IsInvoiceAccountant = source.IsInvoiceAccountant,
                PersonnalCarHaveToBeapproved = source.PersonnalCarHaveToBeapproved
            };
        }
        /// <summary>
        /// Copies the ID, the two name fields, PlaceID and UniqueID of a per diem place into a new
        /// instance. It has no null guard. Its caller here, MapToPerDiemAmountModel1, calls it only
        /// when PerDiemPlace is non-null.
        /// </summary>
        private static obsario.Model.PerDiemPlaceModel MapToPerDiemPlaceModel(obsario.Model.PerDiemPlaceModel source)
        {
            return new obsario.Model.PerDiemPlaceModel()
            {
                ID = source.ID,
                Name = source.Name == null ? null : source.Name,
                PlaceID = source.PlaceID == null ? null : source.PlaceID,
                ShortName = source.ShortName == null ? null : source.ShortName,
                UniqueID = source.UniqueID == null ? null : source.UniqueID
            };
        }
        /// <summary>
        /// Copies the currency codes, label, symbol and numeric settings into a new DeviseModel.
        /// OnlinePaymentMultiplicator and VatDecimalRound are assigned directly with no null test.
        /// A null source throws, so MapToPerDiemAmountModel1 checks Devise before calling.
        /// </summary>
        private static obsario.Model.DeviseModel MapToDeviseModel(obsario.Model.DeviseModel source)
        {
            return new obsario.Model.DeviseModel()
            {
                Code = source.Code == null ? null : source.Code,
                CodeISO = source.CodeISO == null ? null : source.CodeISO,
                ID = source.ID,
                Libelle = source.Libelle == null ? null : source.Libelle,
                OnlinePaymentMultiplicator = source.OnlinePaymentMultiplicator,
                Sigle = source.Sigle == null ? null : source.Sigle,
                UniqueID = source.UniqueID == null ? null : source.UniqueID,
                VatDecimalRound = source.VatDecimalRound
            };
        }
        /// <summary>
        /// Maps a single per diem amount. A null source gives null, which lets the list mapper
        /// below pass null items straight through. For a non-null source, the scalar fields are
        /// copied first, and then the place and currency are rebuilt as new objects through their
        /// helpers.
        /// </summary>
        private static obsario.Model.PerDiemAmountModel MapToPerDiemAmountModel1(obsario.Model.PerDiemAmountModel source)
        {
            if(source == null)
            {
                return null;
            }
            obsario.Model.PerDiemAmountModel destination = new obsario.Model.PerDiemAmountModel();
            destination.Amount = source.Amount;
            destination.Deleted = source.Deleted;
            destination.DeviseID = source.DeviseID;
            destination.ID = source.ID;
            destination.InputPlaceName = source.InputPlaceName == null ? null : source.InputPlaceName;
            destination.IsTemplateValue = source.IsTemplateValue;
            destination.PerDiemPlaceID = source.PerDiemPlaceID;
            destination.PerDiemVariableID = source.PerDiemVariableID;
            destination.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            // This test is required because MapToPerDiemPlaceModel reads its argument without a
            // guard. Without it, an amount with no place would throw instead of mapping to an
            // amount whose PerDiemPlace is null.
            if(source.PerDiemPlace != null)
            {
                destination.PerDiemPlace = MapToPerDiemPlaceModel(source.PerDiemPlace);
            }
            else
            {
                // The explicit null assignment makes the destination's place match the source even
                // if the PerDiemPlaceModel constructor set a default.
                destination.PerDiemPlace = null;
            }
            // The same guard pattern applies to the currency, because MapToDeviseModel also
            // dereferences its argument unconditionally.
            if(source.Devise != null)
            {
                destination.Devise = MapToDeviseModel(source.Devise);
            }
            else
            {
                destination.Devise = null;
            }
            return destination;
        }
        /// <summary>
        /// Builds a new list with its capacity preset to source.Count, then appends one mapped
        /// entry per item in enumeration order. Reading Count on a null source throws, so callers
        /// test the collection first. Null items are kept as null entries. For example, a source of
        /// three amounts whose second is null gives a three-element list with null at index 1, and
        /// an empty source gives an empty list.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.PerDiemAmountModel> MapToListOfPerDiemAmountModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.PerDiemAmountModel> source)
        {
            System.Collections.Generic.List<obsario.Model.PerDiemAmountModel> destination = new System.Collections.Generic.List<obsario.Model.PerDiemAmountModel>(source.Count);
            foreach(obsario.Model.PerDiemAmountModel item in source)
            {
                destination.Add(MapToPerDiemAmountModel1(item));
            }
            return destination;
        }
        /// <summary>
        /// Copies the four fields of a granting into a new instance, or returns null for a null
        /// source. The object has no nested members, so the copy holds only its values.
        /// </summary>
        private static obsario.Model.AxeValeurGrantingModel MapToAxeValeurGrantingModel(obsario.Model.AxeValeurGrantingModel source)
        {
            if(source == null)
            {
                return null;
            }
            return new obsario.Model.AxeValeurGrantingModel()
            {
                AxeValeurID = source.AxeValeurID,
                EntityID = source.EntityID,
                Id = source.Id,
                LastModificationDate = source.LastModificationDate
            };
        }
        /// <summary>
        /// This uses the same loop as the other list mappers. The result has the same length as the
        /// source, and each null item maps to a null entry through MapToAxeValeurGrantingModel. A
        /// null source throws when Count is read.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.AxeValeurGrantingModel> MapToListOfAxeValeurGrantingModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.AxeValeurGrantingModel> source)
        {
            System.Collections.Generic.List<obsario.Model.AxeValeurGrantingModel> destination = new System.Collections.Generic.List<obsario.Model.AxeValeurGrantingModel>(source.Count);
            foreach(obsario.Model.AxeValeurGrantingModel item in source)
            {
                destination.Add(MapToAxeValeurGrantingModel(item));
            }
            return destination;
        }
        /// <summary>
        /// Maps a forfeit entry and its grantings. The grantings list and each granting in it are
        /// newly created, so adding to or editing the destination's list does not affect the
        /// source's list. A null source returns null.
        /// </summary>
        private static obsario.Model.AxeValeurForfeitModel MapToAxeValeurForfeitModel(obsario.Model.AxeValeurForfeitModel source)
        {
            if(source == null)
            {
                return null;
            }
            obsario.Model.AxeValeurForfeitModel destination = new obsario.Model.AxeValeurForfeitModel();
            destination.AxeValeurID = source.AxeValeurID;
            destination.ExpenseCategoryID = source.ExpenseCategoryID;
            destination.ForfeitAmount = source.ForfeitAmount;
            destination.ID = source.ID;
            destination.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            // The null test comes before the list mapper because that mapper reads source.Count
            // without a guard. A forfeit with no grantings therefore keeps a null list rather than
            // getting an empty one.
            if(source.AxeValeurGrantings != null)
            {
                destination.AxeValeurGrantings = MapToListOfAxeValeurGrantingModel(source.AxeValeurGrantings);
            }
            else
            {
                destination.AxeValeurGrantings = null;
            }
            return destination;
        }
        /// <summary>
        /// Maps each forfeit in order into a preallocated list. MapToAxeValeurForfeitModel turns a
        /// null item into a null entry, so the output length always equals source.Count.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.AxeValeurForfeitModel> MapToListOfAxeValeurForfeitModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.AxeValeurForfeitModel> source)
        {
            System.Collections.Generic.List<obsario.Model.AxeValeurForfeitModel> destination = new System.Collections.Generic.List<obsario.Model.AxeValeurForfeitModel>(source.Count);
            foreach(obsario.Model.AxeValeurForfeitModel item in source)
            {
                destination.Add(MapToAxeValeurForfeitModel(item));
            }
            return destination;
        }
        /// <summary>
        /// Returns a new CompanyModel. It first copies the flat fields such as banking names,
        /// export flags, coordinates and predictive-verification thresholds, then rebuilds each
        /// nested collection or object through its own helper. The source is read without a null
        /// check, so a null company throws on the first property.
        /// </summary>
        private static obsario.Model.CompanyModel MapToCompanyModel(obsario.Model.CompanyModel source)
        {
            obsario.Model.CompanyModel destination = new obsario.Model.CompanyModel();
            destination.AccountingConnectorIdentifier = source.AccountingConnectorIdentifier == null ? null : source.AccountingConnectorIdentifier;
            destination.AccountingNotificationDisabled = source.AccountingNotificationDisabled;
            destination.Address = source.Address == null ? null : source.Address;
            destination.AutoAccounting = source.AutoAccounting;
            destination.BankName = source.BankName == null ? null : source.BankName;
            destination.CompanyCode = source.CompanyCode == null ? null : source.CompanyCode;
            destination.CounterPartAccount = source.CounterPartAccount == null ? null : source.CounterPartAccount;
            destination.CountryID = source.CountryID;
            destination.DateFormatID = source.DateFormatID;
            destination.DelayForStatusPaid = source.DelayForStatusPaid;
            destination.DeviseID = source.DeviseID;
            destination.ExportCreateAccountingFile = source.ExportCreateAccountingFile;
            destination.ExportCreateTransfertFile = source.ExportCreateTransfertFile;
            destination.ExternalArchivingFirstName = source.ExternalArchivingFirstName == null ? null : source.ExternalArchivingFirstName;
            destination.ExternalArchivingLastName = source.ExternalArchivingLastName == null ? null : source.ExternalArchivingLastName;
            destination.ExternalArchivingModuleData = source.ExternalArchivingModuleData == null ? null : source.ExternalArchivingModuleData;
            destination.ExternalDocumentationName = source.ExternalDocumentationName == null ? null : source.ExternalDocumentationName;
            destination.ExternalDocumentationUrl = source.ExternalDocumentationUrl == null ? null : source.ExternalDocumentationUrl;
            destination.ForeignExpenseConvRateBonus = source.ForeignExpenseConvRateBonus;
            destination.IntracommunityVAT = source.IntracommunityVAT == null ? null : source.IntracommunityVAT;
            destination.IsExpertComptableClient = source.IsExpertComptableClient;
            destination.KeepTaxeEvenIfDifferentCurrency = source.KeepTaxeEvenIfDifferentCurrency;
            destination.Lat = source.Lat;
            destination.Lng = source.Lng;
            destination.LogoID = source.LogoID == null ? null : source.LogoID;
            destination.MileageRebillableDefaultPrice = source.MileageRebillableDefaultPrice;
            destination.MileageRebillablePriceMethod = source.MileageRebillablePriceMethod == null ? null : source.MileageRebillablePriceMethod;
            destination.PredictiveVerificationForfeitScore = source.PredictiveVerificationForfeitScore;
            destination.PredictiveVerificationMileageType = source.PredictiveVerificationMileageType == null ? null : source.PredictiveVerificationMileageType;
            destination.PredictiveVerificationRank2MinimumConfidence = source.PredictiveVerificationRank2MinimumConfidence;
            destination.PredictiveVerificationRank3MaximumAmount = source.PredictiveVerificationRank3MaximumAmount;
            destination.PredictiveVerificationRank3MinimumConfidence = source.PredictiveVerificationRank3MinimumConfidence;
            destination.RegistrationNumber = source.RegistrationNumber == null ? null : source.RegistrationNumber;
            destination.RoutingNumber = source.RoutingNumber == null ? null : source.RoutingNumber;
            destination.SepaFileName = source.SepaFileName == null ? null : source.SepaFileName;
            destination.SepaFileNameAdvances = source.SepaFileNameAdvances == null ? null : source.SepaFileNameAdvances;
            destination.SepaLabelOnBankReceipt = source.SepaLabelOnBankReceipt == null ? null : source.SepaLabelOnBankReceipt;
            destination.TaxpayerIdentificationNumber = source.TaxpayerIdentificationNumber == null ? null : source.TaxpayerIdentificationNumber;
            destination.ToleranceBeforeAccountingProcess = source.ToleranceBeforeAccountingProcess;
            destination.UsersCanInputBankInfo = source.UsersCanInputBankInfo;
            destination.CountryFlag = source.CountryFlag == null ? null : source.CountryFlag;
            destination.CountryCaption = source.CountryCaption == null ? null : source.CountryCaption;
            destination.AccountID = source.AccountID;
            // Each nested member is tested for null before its helper is called, so a null member
            // on the source stays null on the destination rather than becoming an empty list.
            if(source.CompanyAccountNumbers != null)
            {
                destination.CompanyAccountNumbers = MapToListOfCompanyAccountNumberModel(source.CompanyAccountNumbers);
            }
            else
            {
                destination.CompanyAccountNumbers = null;
            }
            if(source.SmartScanExcludedTerms != null)
            {
                destination.SmartScanExcludedTerms = MapToListOfSmartScanExcludedTermModel(source.SmartScanExcludedTerms);
            }
            else
            {
                destination.SmartScanExcludedTerms = null;
            }
            if(source.CompanyParameters != null)
            {
                destination.CompanyParameters = MapToListOfCompanyParameterModel(source.CompanyParameters);
            }
            else
            {
                destination.CompanyParameters = null;
            }
            // InvoiceParameter is a single nested object rather than a list. It is mapped through
            // MapToCompanyInvoiceParameterModel only when the source has one.
            if(source.InvoiceParameter != null)
            {
                destination.InvoiceParameter = MapToCompanyInvoiceParameterModel(source.InvoiceParameter);
            }
            else
            {
                destination.InvoiceParameter = null;
            }
            // The BIC-optional flags and the batch size sit between the nested members. They are
            // plain value copies with no null test.
            destination.IsCompanyBicOptional = source.IsCompanyBicOptional;
            destination.IsEmployeeBicOptional = source.IsEmployeeBicOptional;
            destination.AutoAccountingBatchSize = source.AutoAccountingBatchSize;
            if(source.AutomaticAccountings != null)
            {
                destination.AutomaticAccountings = MapToListOfAutomaticAccountingModel(source.AutomaticAccountings);
            }
            else
            {
                destination.AutomaticAccountings = null;
            }
            // CompanyBankTransfer is another single nested object. It follows the same
            // guard-then-map-or-null pattern as InvoiceParameter.
            if(source.CompanyBankTransfer != null)
            {
                destination.CompanyBankTransfer = MapToCompanyBankTransferModel(source.CompanyBankTransfer);
            }
            else
            {
                destination.CompanyBankTransfer = null;
            }
            destination.SepaFileNameAdvancesOrDefault = source.SepaFileNameAdvancesOrDefault == null ? null : source.SepaFileNameAdvancesOrDefault;
            if(source.ExpenseCategoryPaymentMethodSettingCompanies != null)
            {
                destination.ExpenseCategoryPaymentMethodSettingCompanies = MapToListOfExpenseCategoryPaymentMethodSettingCompanyModel(source.ExpenseCategoryPaymentMethodSettingCompanies);
            }
            else
            {
                destination.ExpenseCategoryPaymentMethodSettingCompanies = null;
            }
            // ID, Name and UniqueID are assigned last. Name and UniqueID use the pass-through
            // conditional, so a null name or unique ID stays null.
            destination.ID = source.ID;
            destination.Name = source.Name == null ? null : source.Name;
            destination.UniqueID = source.UniqueID == null ? null : source.UniqueID;
            return destination;
        }
        /// <summary>
        /// Copies a tax rate's country, type, rate and start date into a new instance, or returns
        /// null when the source is null.
        /// </summary>
        private static obsario.Model.TaxRateModel MapToTaxRateModel(obsario.Model.TaxRateModel source)
        {
            if(source == null)
            {
                return null;
            }
            return new obsario.Model.TaxRateModel()
            {
                AppliesFrom = source.AppliesFrom,
                CountryID = source.CountryID,
                ID = source.ID,
                Rate = source.Rate,
                TaxTypeID = source.TaxTypeID
            };
        }
        /// <summary>
        /// Converts a tax rate collection into a new list of the same size and order. Null items
        /// become null entries, and a null collection throws on Count.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.TaxRateModel> MapToListOfTaxRateModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.TaxRateModel> source)
        {
            System.Collections.Generic.List<obsario.Model.TaxRateModel> destination = new System.Collections.Generic.List<obsario.Model.TaxRateModel>(source.Count);
            foreach(obsario.Model.TaxRateModel item in source)
            {
                destination.Add(MapToTaxRateModel(item));
            }
            return destination;
        }
        /// <summary>
        /// Copies the amount, start date and template link of a flat-rate deduction amount into a
        /// new instance. A null source returns null.
        /// </summary>
        private static obsario.Model.FlatRateDeductionTemplateAmountModel MapToFlatRateDeductionTemplateAmountModel(obsario.Model.FlatRateDeductionTemplateAmountModel source)
        {
            if(source == null)
            {
                return null;
            }
            return new obsario.Model.FlatRateDeductionTemplateAmountModel()
            {
                Amount = source.Amount,
                AppliesFrom = source.AppliesFrom,
                FlatRateDeductionTemplateID = source.FlatRateDeductionTemplateID,
                ID = source.ID
            };
        }
        /// <summary>
        /// The element-by-element mapping keeps the position of every amount. For example, a
        /// two-item source whose first item is null gives a two-item list starting with null.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.FlatRateDeductionTemplateAmountModel> MapToListOfFlatRateDeductionTemplateAmountModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.FlatRateDeductionTemplateAmountModel> source)
        {
            System.Collections.Generic.List<obsario.Model.FlatRateDeductionTemplateAmountModel> destination = new System.Collections.Generic.List<obsario.Model.FlatRateDeductionTemplateAmountModel>(source.Count);
            foreach(obsario.Model.FlatRateDeductionTemplateAmountModel item in source)
            {
                destination.Add(MapToFlatRateDeductionTemplateAmountModel(item));
            }
            return destination;
        }
        /// <summary>
        /// Maps an automatic resource's connection settings, scheduling dates and notification
        /// options into a new instance, or returns null for null. ActionButtons and
        /// FailedTransactionCount are assigned directly without the pass-through conditional, and
        /// no nested helper is called.
        /// </summary>
        private static obsario.Model.AutomaticResourceModel MapToAutomaticResourceModel(obsario.Model.AutomaticResourceModel source)
        {
            if(source == null)
            {
                return null;
            }
            return new obsario.Model.AutomaticResourceModel()
            {
                AccountID = source.AccountID,
                ConnectionModule = source.ConnectionModule == null ? null : source.ConnectionModule,
                ConnectionParams = source.ConnectionParams == null ? null : source.ConnectionParams,
                ConnectorNameTradCode = source.ConnectorNameTradCode == null ? null : source.ConnectorNameTradCode,
                Deleted = source.Deleted,
                EnabledFlag = source.EnabledFlag,
                ExternalConnectorID = source.ExternalConnectorID,
                ExtraParameters = source.ExtraParameters == null ? null : source.ExtraParameters,
                Id = source.Id,
                LastResult = source.LastResult == null ? null : source.LastResult,
                LastTreatmentDate = source.LastTreatmentDate,
                MailsToNotify = source.MailsToNotify == null ? null : source.MailsToNotify,
                ModuleName = source.ModuleName == null ? null : source.ModuleName,
                NextTreatmentDate = source.NextTreatmentDate,
                ResourceType = source.ResourceType == null ? null : source.ResourceType,
                SummaryByMail = source.SummaryByMail,
                ActionButtons = source.ActionButtons,
                FailedTransactionCount = source.FailedTransactionCount
            };
        }
        /// <summary>
        /// Produces a list of mapped resources with the same count as the source. A null item stays
        /// null, and a null source throws when Count is read.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.AutomaticResourceModel> MapToListOfAutomaticResourceModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.AutomaticResourceModel> source)
        {
            System.Collections.Generic.List<obsario.Model.AutomaticResourceModel> destination = new System.Collections.Generic.List<obsario.Model.AutomaticResourceModel>(source.Count);
            foreach(obsario.Model.AutomaticResourceModel item in source)
            {
                destination.Add(MapToAutomaticResourceModel(item));
            }
            return destination;
        }
        /// <summary>
        /// Copies an account parameter's AccountID, Key and Value. A null Key or Value stays null,
        /// and a null source returns null.
        /// </summary>
        private static obsario.Model.AccountParamModel MapToAccountParamModel(obsario.Model.AccountParamModel source)
        {
            if(source == null)
            {
                return null;
            }
            return new obsario.Model.AccountParamModel()
            {
                AccountID = source.AccountID,
                Key = source.Key == null ? null : source.Key,
                Value = source.Value == null ? null : source.Value
            };
        }
        /// <summary>
        /// Maps parameters one by one into a list sized to source.Count. Duplicate keys are copied
        /// as separate entries, because nothing here compares keys.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.AccountParamModel> MapToListOfAccountParamModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.AccountParamModel> source)
        {
            System.Collections.Generic.List<obsario.Model.AccountParamModel> destination = new System.Collections.Generic.List<obsario.Model.AccountParamModel>(source.Count);
            foreach(obsario.Model.AccountParamModel item in source)
            {
                destination.Add(MapToAccountParamModel(item));
            }
            return destination;
        }
        /// <summary>
        /// Maps an allocation rule, returning null for a null source. Its scalar settings,
        /// including the percentage, amount limit, flags and the period and allocation types, are
        /// copied first. Then the related account, expenses, category links, report-type links and
        /// variation rules are each passed to their helper only when present.
        /// </summary>
        private static obsario.Model.AccountingAllocationRuleModel MapToAccountingAllocationRuleModel1(obsario.Model.AccountingAllocationRuleModel source)
        {
            if(source == null)
            {
                return null;
            }
            obsario.Model.AccountingAllocationRuleModel destination = new obsario.Model.AccountingAllocationRuleModel();
            destination.AccountID = source.AccountID;
            destination.AllocationPercentage = source.AllocationPercentage;
            destination.AmountLimit = source.AmountLimit;
            destination.Deleted = source.Deleted;
            destination.Enabled = source.Enabled;
            destination.ExcludeExpensesByAxe = source.ExcludeExpensesByAxe;
            destination.Id = source.Id;
            destination.Name = source.Name == null ? null : source.Name;
            destination.OverageAccount = source.OverageAccount == null ? null : source.OverageAccount;
            destination.OverageMessageTradCode = source.OverageMessageTradCode == null ? null : source.OverageMessageTradCode;
            destination.SplitExpensesOnInternalGuests = source.SplitExpensesOnInternalGuests;
            destination.VaryAmountsByAxe = source.VaryAmountsByAxe;
            destination.PeriodType = source.PeriodType;
            destination.AllocationType = source.AllocationType;
            // The related account goes through MapToAccountModel only when present. Otherwise the
            // destination's Account is set to null.
            if(source.Account != null)
            {
                destination.Account = MapToAccountModel(source.Account);
            }
            else
            {
                destination.Account = null;
            }
            // Expenses are mapped through MapToListOfExpenseModel1 when the source has a list. A
            // rule with no expense list keeps a null Expenses member rather than an empty one.
            if(source.Expenses != null)
            {
                destination.Expenses = MapToListOfExpenseModel1(source.Expenses);
            }
            else
            {
                destination.Expenses = null;
            }
            if(source.AccountingAllocationRulesExpenseCategories != null)
            {
                destination.AccountingAllocationRulesExpenseCategories = MapToListOfAccountingAllocationRulesExpenseCategoryModel(source.AccountingAllocationRulesExpenseCategories);
            }
            else
            {
                destination.AccountingAllocationRulesExpenseCategories = null;
            }
            if(source.AccountingAllocationRulesExpenseReportTypes != null)
            {
                destination.AccountingAllocationRulesExpenseReportTypes = MapToListOfAccountingAllocationRulesExpenseReportTypeModel(source.AccountingAllocationRulesExpenseReportTypes);
            }
            else
            {
                destination.AccountingAllocationRulesExpenseReportTypes = null;
            }
            // Variation rules follow the same guard. A null source list leaves
            // AccountingAllocationVariationRules null on the destination.
            if(source.AccountingAllocationVariationRules != null)
            {
                destination.AccountingAllocationVariationRules = MapToListOfAccountingAllocationVariationRuleModel(source.AccountingAllocationVariationRules);
            }
            else
            {
                destination.AccountingAllocationVariationRules = null;
            }
            return destination;
        }
        /// <summary>
        /// This list mapper accepts an ICollection instead of the IReadOnlyCollection used by the
        /// others. It still presets the capacity from Count and maps each rule in enumeration order
        /// through MapToAccountingAllocationRuleModel1. Null rules become null entries, and a null
        /// collection throws on Count.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.AccountingAllocationRuleModel> MapToListOfAccountingAllocationRuleModel(System.Collections.Generic.ICollection<obsario.Model.AccountingAllocationRuleModel> source)
        {
            System.Collections.Generic.List<obsario.Model.AccountingAllocationRuleModel> destination = new System.Collections.Generic.List<obsario.Model.AccountingAllocationRuleModel>(source.Count);
            foreach(obsario.Model.AccountingAllocationRuleModel item in source)
            {
                destination.Add(MapToAccountingAllocationRuleModel1(item));
            }
            return destination;
        }
    }
}
