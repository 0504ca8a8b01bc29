/*
 * Builds new copies of several model types, taking a source of a given type and returning a new
 * instance of that same type with each listed property set from the source. Every single-object
 * mapper creates the target first, then copies plain values directly and reassigns reference
 * values as-is. Nested models and nested collections are handed to sibling mappers of the static
 * partial CoreMapper class, so one call can recurse through Axe, Company, category and
 * allocation-rule graphs. Each list mapper walks its source collection in order, feeds every
 * element to the matching single mapper and pre-sizes the result to the source count. The methods
 * are static and keep no shared state, so they can be called in any order; only the null handling
 * differs between them, as noted on each.
 */
namespace obsario.Mobile.Core.ViewModels.Mapping
{
    public static partial class CoreMapper
    {
        /// <summary>
        /// Copies a category/axis limit display model. The axis, the two nested lists and the
        /// company are not reassigned directly but rebuilt through their own mappers, so the result
        /// does not hold the source's nested list instances.
        /// </summary>
        private static obsario.Model.ExpenseCategoryAxeLimitDisplayModel MapToExpenseCategoryAxeLimitDisplayModel(obsario.Model.ExpenseCategoryAxeLimitDisplayModel source)
        {
            // A null source short-circuits to null, which lets the list mapper below turn null
            // elements into null entries instead of failing.
            if (source == null)
            {
                return null;
            }
            // The target is created before any field is read, so every property not explicitly set
            // below keeps the default given by the model's own constructor.
            var retVal = new obsario.Model.ExpenseCategoryAxeLimitDisplayModel();
            // Each nested member is checked before mapping so that a missing source value becomes
            // an explicit null on the target rather than a call into the sibling mapper with null.
            if (source.Axe != null)
            {
                retVal.Axe = MapToAxeModel(source.Axe);
            }
            else
            {
                retVal.Axe = null;
            }
            // The limit list is rebuilt element by element by the list mapper, which reads Count
            // and would fail on a null collection; the guard here is what keeps a null list from
            // reaching it.
            if (source.ExpenseCategoryAxeValeurLimits != null)
            {
                retVal.ExpenseCategoryAxeValeurLimits = MapToListOfExpenseCategoryLimitModel(source.ExpenseCategoryAxeValeurLimits);
            }
            else
            {
                retVal.ExpenseCategoryAxeValeurLimits = null;
            }
            // The forfeit list follows the same pattern: a null source list stays null, an empty
            // one becomes a new empty list.
            if (source.ExpenseCategoryAxeValeurForfeits != null)
            {
                retVal.ExpenseCategoryAxeValeurForfeits = MapToListOfAxeValeurForfeitModel(source.ExpenseCategoryAxeValeurForfeits);
            }
            else
            {
                retVal.ExpenseCategoryAxeValeurForfeits = null;
            }
            // The company is mapped last; its result does not depend on the fields assigned above.
            if (source.Company != null)
            {
                retVal.Company = MapToCompanyModel(source.Company);
            }
            else
            {
                retVal.Company = null;
            }
            // Returns the freshly built instance; the source object itself is never modified by
            // this method.
            return retVal;
        }
        
        /// <summary>
        /// Maps a whole collection while keeping order and length. Example: a source of [a, null,
        /// b] yields [copy of a, null, copy of b], three entries, because the single mapper returns
        /// null for null.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.ExpenseCategoryAxeLimitDisplayModel> MapToListOfExpenseCategoryAxeLimitDisplayModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.ExpenseCategoryAxeLimitDisplayModel> source)
        {
            // Capacity is taken from source.Count, so a null collection throws here before any
            // element is read; an empty collection yields an empty list.
            var retVal = new System.Collections.Generic.List<obsario.Model.ExpenseCategoryAxeLimitDisplayModel>(source.Count);
            // The foreach runs over the collection's own enumeration order, and that order is what
            // the output keeps.
            foreach (var item in source)
            {
                // Each element goes through the single-object mapper, so the output holds new
                // instances rather than the source elements.
                retVal.Add(MapToExpenseCategoryAxeLimitDisplayModel(item));
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies a tax type model. Scalar fields are assigned directly, while the Rates collection
        /// is rebuilt through its list mapper when present.
        /// </summary>
        private static obsario.Model.TaxTypeModel MapToTaxTypeModel(obsario.Model.TaxTypeModel source)
        {
            if (source == null)
            {
                return null;
            }
            // Built only after the null check, so a null input returns null with no allocation.
            var retVal = new obsario.Model.TaxTypeModel();
            // The conditional yields the same reference whether or not the value is null, so the
            // target shares this value with the source rather than holding a separate copy; the
            // same holds for every field written this way in the file.
            retVal.AccountingAccount = (source.AccountingAccount == null ? null : source.AccountingAccount);
            retVal.Activated = source.Activated;
            retVal.ExpenseReportTypeID = source.ExpenseReportTypeID;
            retVal.ID = source.ID;
            retVal.TradCode = (source.TradCode == null ? null : source.TradCode);
            retVal.UniqueID = (source.UniqueID == null ? null : source.UniqueID);
            retVal.Name = (source.Name == null ? null : source.Name);
            // Rates is the only nested member of this type; a null list stays null, and any
            // non-null list, including an empty one, is replaced by a new list.
            if (source.Rates != null)
            {
                retVal.Rates = MapToListOfTaxRateModel(source.Rates);
            }
            else
            {
                retVal.Rates = null;
            }
            return retVal;
        }

        /// <summary>
        /// List form of the tax type mapper. It needs a non-null collection because Count is read
        /// first, and null elements come back as null entries because the single mapper returns
        /// null for them.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.TaxTypeModel> MapToListOfTaxTypeModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.TaxTypeModel> source)
        {
            var retVal = new System.Collections.Generic.List<obsario.Model.TaxTypeModel>(source.Count);
            foreach (var item in source)
            {
                retVal.Add(MapToTaxTypeModel(item));
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies a multi-account VAT export row. It uses an object initializer because the type
        /// has only flat fields and no nested models.
        /// </summary>
        private static obsario.Model.ExportAccSpeMultiAccountVATModel MapToExportAccSpeMultiAccountVATModel(obsario.Model.ExportAccSpeMultiAccountVATModel source)
        {
            if (source == null)
            {
                return null;
            }
            // The parameterless constructor runs first and the listed properties are then assigned
            // in the order written; a null source never reaches this point.
            return new obsario.Model.ExportAccSpeMultiAccountVATModel() {
                    AccountingAccount = (source.AccountingAccount == null ? null : source.AccountingAccount),
                    CodeTaxe = (source.CodeTaxe == null ? null : source.CodeTaxe),
                    ExpenseCategoryID = source.ExpenseCategoryID,
                    ID = source.ID,
                    TaxMode = (source.TaxMode == null ? null : source.TaxMode),
                    TaxTypeID = source.TaxTypeID
                };
        }

        /// <summary>
        /// List form of the VAT export mapper. Output length equals source.Count, and null elements
        /// map to null because the single mapper guards against them.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.ExportAccSpeMultiAccountVATModel> MapToListOfExportAccSpeMultiAccountVATModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.ExportAccSpeMultiAccountVATModel> source)
        {
            var retVal = new System.Collections.Generic.List<obsario.Model.ExportAccSpeMultiAccountVATModel>(source.Count);
            foreach (var item in source)
            {
                retVal.Add(MapToExportAccSpeMultiAccountVATModel(item));
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies a flat-rate deduction template. Unlike most mappers here it has no null guard, so
        /// the caller must pass a non-null source: a null source throws NullReferenceException on
        /// the first property read.
        /// </summary>
        private static obsario.Model.FlatRateDeductionTemplateModel MapToFlatRateDeductionTemplateModel(obsario.Model.FlatRateDeductionTemplateModel source)
        {
            // The target is allocated before the source is touched, so a null argument fails only
            // after this allocation.
            var retVal = new obsario.Model.FlatRateDeductionTemplateModel();
            retVal.AccountID = source.AccountID;
            retVal.CreationDate = source.CreationDate;
            retVal.Deleted = source.Deleted;
            retVal.ID = source.ID;
            retVal.Name = (source.Name == null ? null : source.Name);
            retVal.UniqueID = (source.UniqueID == null ? null : source.UniqueID);
            // The nested amounts list is the only guarded member; null stays null, and anything
            // else is rebuilt by the list mapper.
            if (source.FlatRateDeductionTemplateAmounts != null)
            {
                retVal.FlatRateDeductionTemplateAmounts = MapToListOfFlatRateDeductionTemplateAmountModel(source.FlatRateDeductionTemplateAmounts);
            }
            else
            {
                retVal.FlatRateDeductionTemplateAmounts = null;
            }
            return retVal;
        }

        /// <summary>
        /// Copies a default split entry that links a category to split with a parent category. Both
        /// category references go through the same category mapper.
        /// </summary>
        private static obsario.Model.ExpenseCategorieDefaultSplitModel MapToExpenseCategorieDefaultSplitModel(obsario.Model.ExpenseCategorieDefaultSplitModel source)
        {
            if (source == null)
            {
                return null;
            }
            // The two foreign-key ids and Order are copied directly, independent of whether the
            // navigation objects below are present. A source can therefore carry ids with null
            // navigation members, and the copy keeps that mix.
            var retVal = new obsario.Model.ExpenseCategorieDefaultSplitModel();
            retVal.ExpenseCategoryIDToSplit = source.ExpenseCategoryIDToSplit;
            retVal.ExpenseCategoryParentID = source.ExpenseCategoryParentID;
            retVal.ID = source.ID;
            retVal.Order = source.Order;
            // The parent category is rebuilt only when present, so a null navigation property
            // stays null instead of producing an empty category.
            if (source.ExpenseCategoryParent != null)
            {
                retVal.ExpenseCategoryParent = MapToExpenseCategoryModel(source.ExpenseCategoryParent);
            }
            else
            {
                retVal.ExpenseCategoryParent = null;
            }
            // The category to split is handled the same way as the parent, and the two are mapped
            // independently: if the source points both at one instance, the copy gets two separate
            // mapped objects.
            if (source.ExpenseCategoryToSplit != null)
            {
                retVal.ExpenseCategoryToSplit = MapToExpenseCategoryModel(source.ExpenseCategoryToSplit);
            }
            else
            {
                retVal.ExpenseCategoryToSplit = null;
            }
            return retVal;
        }
        
        /// <summary>
        /// List form of the split mapper. It preserves order and length; null elements become null
        /// entries.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.ExpenseCategorieDefaultSplitModel> MapToListOfExpenseCategorieDefaultSplitModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.ExpenseCategorieDefaultSplitModel> source)
        {
            var retVal = new System.Collections.Generic.List<obsario.Model.ExpenseCategorieDefaultSplitModel>(source.Count);
            foreach (var item in source)
            {
                retVal.Add(MapToExpenseCategorieDefaultSplitModel(item));
            }
            return retVal;
        }

        /// <summary>
        /// Copies a category accounting-account link. All fields are flat, so an initializer is
        /// enough and no sibling mapper is called.
        /// </summary>
        private static obsario.Model.ExpenseCategoryAccountingAccountModel MapToExpenseCategoryAccountingAccountModel(obsario.Model.ExpenseCategoryAccountingAccountModel source)
        {
            if (source == null)
            {
                return null;
            }
            // Ids, the deleted flag and the axis references are copied as values; only Account and
            // UniqueID go through the null-tolerant conditional.
            return new obsario.Model.ExpenseCategoryAccountingAccountModel() {
                    Account = (source.Account == null ? null : source.Account),
                    AxeID = source.AxeID,
                    AxeValeurID = source.AxeValeurID,
                    CompanyID = source.CompanyID,
                    Deleted = source.Deleted,
                    ExpenseCategoryID = source.ExpenseCategoryID,
                    ID = source.ID,
                    UniqueID = (source.UniqueID == null ? null : source.UniqueID)
                };
        }

        /// <summary>
        /// List form of the accounting-account mapper. Like the other list mappers here, it reads
        /// Count without a null check, so the caller must not pass a null collection.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.ExpenseCategoryAccountingAccountModel> MapToListOfExpenseCategoryAccountingAccountModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.ExpenseCategoryAccountingAccountModel> source)
        {
            var retVal = new System.Collections.Generic.List<obsario.Model.ExpenseCategoryAccountingAccountModel>(source.Count);
            foreach (var item in source)
            {
                retVal.Add(MapToExpenseCategoryAccountingAccountModel(item));
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies an account model, which carries the largest set of flat settings in this file
        /// plus three nested lists. It has no null guard, so a null source throws
        /// NullReferenceException at the first property read.
        /// </summary>
        private static obsario.Model.AccountModel MapToAccountModel(obsario.Model.AccountModel source)
        {
            // Every setting not named below keeps the constructor default on the copy, so a
            // property added to the model later is silently dropped until a line is added here.
            var retVal = new obsario.Model.AccountModel();
            retVal.AccountingAllocationEnabled = source.AccountingAllocationEnabled;
            // Fields using the null conditional are passed by reference, and the others are
            // assigned directly; neither kind is transformed, so the copy compares equal field by
            // field for these members.
            retVal.AccountSlaveState = (source.AccountSlaveState == null ? null : source.AccountSlaveState);
            retVal.AdvancePaymentManualHybridAffectedInDay = source.AdvancePaymentManualHybridAffectedInDay;
            retVal.AdvancePaymentMode = (source.AdvancePaymentMode == null ? null : source.AdvancePaymentMode);
            retVal.AllowUserWithoutMail = source.AllowUserWithoutMail;
            retVal.ApiThrottleProfileName = (source.ApiThrottleProfileName == null ? null : source.ApiThrottleProfileName);
            retVal.AuditActiveUsers = source.AuditActiveUsers;
            retVal.AuditUserActions = source.AuditUserActions;
            retVal.AutoCreateAxisValueFromUserImport = source.AutoCreateAxisValueFromUserImport;
            retVal.AutoRenewPayment = source.AutoRenewPayment;
            retVal.AutoResourceImportsEnable = source.AutoResourceImportsEnable;
            retVal.BillingFrequency = (source.BillingFrequency == null ? null : source.BillingFrequency);
            retVal.BillingSpecial = source.BillingSpecial;
            retVal.BudgetInsightToken = (source.BudgetInsightToken == null ? null : source.BudgetInsightToken);
            retVal.BusinessProviderID = source.BusinessProviderID;
            retVal.CanModifyExpenseInApproval = (source.CanModifyExpenseInApproval == null ? null : source.CanModifyExpenseInApproval);
            retVal.CanModifyExpenseInCheckingOrAccounting = (source.CanModifyExpenseInCheckingOrAccounting == null ? null : source.CanModifyExpenseInCheckingOrAccounting);
            retVal.CommercialMail = (source.CommercialMail == null ? null : source.CommercialMail);
            retVal.ConnectAsActivated = source.ConnectAsActivated;
            retVal.ConsultantMail = (source.ConsultantMail == null ? null : source.ConsultantMail);
            retVal.ContactOrigin = (source.ContactOrigin == null ? null : source.ContactOrigin);
            // Dates, amounts and ids are assigned directly with no conversion or range check, so
            // whatever the source holds, including default values, carries over unchanged.
            retVal.CreationDate = source.CreationDate;
            retVal.DailyAllowanceActivated = source.DailyAllowanceActivated;
            retVal.DefaultReportNameFormat = (source.DefaultReportNameFormat == null ? null : source.DefaultReportNameFormat);
            retVal.DevSoldAmount = source.DevSoldAmount;
            retVal.EbpServiceProvisionClientCode = (source.EbpServiceProvisionClientCode == null ? null : source.EbpServiceProvisionClientCode);
            retVal.EbpServiceProvisionQuoteNumber = (source.EbpServiceProvisionQuoteNumber == null ? null : source.EbpServiceProvisionQuoteNumber);
            retVal.EbpSubscriptionClientCode = (source.EbpSubscriptionClientCode == null ? null : source.EbpSubscriptionClientCode);
            retVal.EbpSubscriptionQuoteNumber = (source.EbpSubscriptionQuoteNumber == null ? null : source.EbpSubscriptionQuoteNumber);
            retVal.EntitiesSize = (source.EntitiesSize == null ? null : source.EntitiesSize);
            retVal.ExpenseCheckFlagActivated = source.ExpenseCheckFlagActivated;
            retVal.ExternalArchivingEnabled = source.ExternalArchivingEnabled;
            retVal.ExternalReference = (source.ExternalReference == null ? null : source.ExternalReference);
            retVal.FacturationComment = (source.FacturationComment == null ? null : source.FacturationComment);
            retVal.FacturationName = (source.FacturationName == null ? null : source.FacturationName);
            retVal.GoLiveDate = source.GoLiveDate;
            retVal.GroupName = (source.GroupName == null ? null : source.GroupName);
            retVal.ID = source.ID;
            retVal.InternalGuestsByCompany = source.InternalGuestsByCompany;
            retVal.InternalMailActivated = source.InternalMailActivated;
            retVal.IsExpertComptable = source.IsExpertComptable;
            retVal.GalratixID = source.GalratixID;
            retVal.MissionOrderActivated = source.MissionOrderActivated;
            retVal.MissionOrderPluralNameTradCode = (source.MissionOrderPluralNameTradCode == null ? null : source.MissionOrderPluralNameTradCode);
            retVal.MissionOrderSingularNameTradCode = (source.MissionOrderSingularNameTradCode == null ? null : source.MissionOrderSingularNameTradCode);
            retVal.PartnerID = source.PartnerID;
            retVal.PasswordForceMajMin = source.PasswordForceMajMin;
            retVal.PasswordForceNumber = source.PasswordForceNumber;
            retVal.PasswordForceSpeChar = source.PasswordForceSpeChar;
            retVal.PasswordMinLength = source.PasswordMinLength;
            retVal.PriceFrozenUntil = source.PriceFrozenUntil;
            retVal.ProbatingArchiving = source.ProbatingArchiving;
            retVal.PublicApiAllowedIP = (source.PublicApiAllowedIP == null ? null : source.PublicApiAllowedIP);
            retVal.PublicApiEnabled = source.PublicApiEnabled;
            retVal.PublicApiSecret = (source.PublicApiSecret == null ? null : source.PublicApiSecret);
            retVal.ReportNumberingType = (source.ReportNumberingType == null ? null : source.ReportNumberingType);
            retVal.ResellerBillingDetailedCompany = source.ResellerBillingDetailedCompany;
            retVal.ResellerFacturationMode = (source.ResellerFacturationMode == null ? null : source.ResellerFacturationMode);
            retVal.ResellerFinalCustomerSellingPrice = source.ResellerFinalCustomerSellingPrice;
            retVal.ResellerOvertakingCalculFrequency = source.ResellerOvertakingCalculFrequency;
            retVal.SaleDate = source.SaleDate;
            retVal.ServiceSoldAmount = source.ServiceSoldAmount;
            retVal.SmartScanReadVendor = source.SmartScanReadVendor;
            retVal.State = (source.State == null ? null : source.State);
            retVal.SupplierInvoiceFraudDetectionEnabled = source.SupplierInvoiceFraudDetectionEnabled;
            retVal.SupplierInvoiceFraudSecurityPolicyTradCode = (source.SupplierInvoiceFraudSecurityPolicyTradCode == null ? null : source.SupplierInvoiceFraudSecurityPolicyTradCode);
            retVal.Type = (source.Type == null ? null : source.Type);
            retVal.UniqueID = (source.UniqueID == null ? null : source.UniqueID);
            retVal.UtmCampaign = (source.UtmCampaign == null ? null : source.UtmCampaign);
            retVal.UtmMedium = (source.UtmMedium == null ? null : source.UtmMedium);
            retVal.UtmSource = (source.UtmSource == null ? null : source.UtmSource);
            retVal.UtmTerm = (source.UtmTerm == null ? null : source.UtmTerm);
            retVal.WhiteOrGreyLabel = (source.WhiteOrGreyLabel == null ? null : source.WhiteOrGreyLabel);
            retVal.WorkInProgressActivated = source.WorkInProgressActivated;
            retVal.AppLogoID = (source.AppLogoID == null ? null : source.AppLogoID);
            // Automatic resources are rebuilt through their list mapper only when present, and a
            // null collection on the source stays null on the copy.
            if (source.AutomaticResources != null)
            {
                retVal.AutomaticResources = MapToListOfAutomaticResourceModel(source.AutomaticResources);
            }
            else
            {
                retVal.AutomaticResources = null;
            }
            // Account parameters follow the same guarded pattern as the resources above.
            if (source.AccountParams != null)
            {
                retVal.AccountParams = MapToListOfAccountParamModel(source.AccountParams);
            }
            else
            {
                retVal.AccountParams = null;
            }
            // These three scalar assignments sit between the list mappings but depend on none of
            // them, so their position does not affect the result.
            retVal.ExpenseReportActivated = source.ExpenseReportActivated;
            retVal.SupplierInvoiceActivated = source.SupplierInvoiceActivated;
            retVal.SupplierInvoiceFraudSecurityPolicyDefaultText = (source.SupplierInvoiceFraudSecurityPolicyDefaultText == null ? null : source.SupplierInvoiceFraudSecurityPolicyDefaultText);
            // The allocation rules list is the last nested member. Its sibling mapper may in turn
            // reach the rule-link mappers below.
            if (source.AccountingAllocationRules != null)
            {
                retVal.AccountingAllocationRules = MapToListOfAccountingAllocationRuleModel(source.AccountingAllocationRules);
            }
            else
            {
                retVal.AccountingAllocationRules = null;
            }
            return retVal;
        }
        
        /// <summary>
        /// Maps expense models by passing each element to the matching single mapper. It takes an
        /// ICollection rather than the read-only collection used elsewhere, but behaves the same:
        /// Count sizes the list, so null input throws, and output order follows input order.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.ExpenseModel> MapToListOfExpenseModel1(System.Collections.Generic.ICollection<obsario.Model.ExpenseModel> source)
        {
            // Pre-sizing to Count avoids reallocation while adding; the list still grows normally
            // if the enumeration yields more items than Count reported.
            var retVal = new System.Collections.Generic.List<obsario.Model.ExpenseModel>(source.Count);
            foreach (var item in source)
            {
                // Each item is handed to the single expense mapper unchanged; how it treats a null
                // item is decided there.
                retVal.Add(MapToExpenseModel1(item));
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies a link between an allocation rule and an expense category. It returns null for
        /// null input, so the list mapper below passes null elements through as null.
        /// </summary>
        private static obsario.Model.AccountingAllocationRulesExpenseCategoryModel MapToAccountingAllocationRulesExpenseCategoryModel(obsario.Model.AccountingAllocationRulesExpenseCategoryModel source)
        {
            if (source == null)
            {
                return null;
            }
            var retVal = new obsario.Model.AccountingAllocationRulesExpenseCategoryModel();
            retVal.AccountingAllocationRuleId = source.AccountingAllocationRuleId;
            retVal.Deleted = source.Deleted;
            retVal.ExpenseCategoryID = source.ExpenseCategoryID;
            retVal.Id = source.Id;
            // The rule is passed to its mapper without a null check here, unlike the category
            // below, so whatever that mapper does with a null rule decides this property.
            retVal.AccountingAllocationRule = MapToAccountingAllocationRuleModel1(source.AccountingAllocationRule);
            // The category navigation property is rebuilt only when present, and the
            // ExpenseCategoryID copied above is kept either way.
            if (source.ExpenseCategory != null)
            {
                retVal.ExpenseCategory = MapToExpenseCategoryModel(source.ExpenseCategory);
            }
            else
            {
                retVal.ExpenseCategory = null;
            }
            return retVal;
        }
        
        /// <summary>
        /// List form of the rule/category link mapper. Order and length are preserved, and a null
        /// collection throws when Count is read.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.AccountingAllocationRulesExpenseCategoryModel> MapToListOfAccountingAllocationRulesExpenseCategoryModel(System.Collections.Generic.ICollection<obsario.Model.AccountingAllocationRulesExpenseCategoryModel> source)
        {
            var retVal = new System.Collections.Generic.List<obsario.Model.AccountingAllocationRulesExpenseCategoryModel>(source.Count);
            foreach (var item in source)
            {
                retVal.Add(MapToAccountingAllocationRulesExpenseCategoryModel(item));
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies a link between an allocation rule and an expense report type, using the same
        /// shape as the category link mapper above.
        /// </summary>
        private static obsario.Model.AccountingAllocationRulesExpenseReportTypeModel MapToAccountingAllocationRulesExpenseReportTypeModel(obsario.Model.AccountingAllocationRulesExpenseReportTypeModel source)
        {
            if (source == null)
            {
                return null;
            }
            var retVal = new obsario.Model.AccountingAllocationRulesExpenseReportTypeModel();
            retVal.AccountingAllocationRuleId = source.AccountingAllocationRuleId;
            retVal.Deleted = source.Deleted;
            retVal.ExpenseReportTypeID = source.ExpenseReportTypeID;
            retVal.Id = source.Id;
            // As in the category link, the rule is mapped unguarded while the report type below is
            // null-checked before mapping.
            retVal.AccountingAllocationRule = MapToAccountingAllocationRuleModel1(source.AccountingAllocationRule);
            if (source.ExpenseReportType != null)
            {
                retVal.ExpenseReportType = MapToExpenseReportTypeModel(source.ExpenseReportType);
            }
            else
            {
                retVal.ExpenseReportType = null;
            }
            return retVal;
        }
        
        /// <summary>
        /// List form of the rule/report-type link mapper. Each element maps independently, and null
        /// elements give null entries.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.AccountingAllocationRulesExpenseReportTypeModel> MapToListOfAccountingAllocationRulesExpenseReportTypeModel(System.Collections.Generic.ICollection<obsario.Model.AccountingAllocationRulesExpenseReportTypeModel> source)
        {
            var retVal = new System.Collections.Generic.List<obsario.Model.AccountingAllocationRulesExpenseReportTypeModel>(source.Count);
            foreach (var item in source)
            {
                retVal.Add(MapToAccountingAllocationRulesExpenseReportTypeModel(item));
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies an allocation variation rule: the amount limit, percentage and exclusion flag are
        /// plain values, and the axis, axis value, company and owning rule are rebuilt through
        /// sibling mappers.
        /// </summary>
        private static obsario.Model.AccountingAllocationVariationRuleModel MapToAccountingAllocationVariationRuleModel(obsario.Model.AccountingAllocationVariationRuleModel source)
        {
            if (source == null)
            {
                return null;
            }
            // The amount limit and percentage are copied without any range check, so a copy can
            // hold any value the source holds.
            var retVal = new obsario.Model.AccountingAllocationVariationRuleModel();
            retVal.AccountingAllocationRuleId = source.AccountingAllocationRuleId;
            retVal.AmountLimit = source.AmountLimit;
            retVal.AxeID = source.AxeID;
            retVal.AxeValeurID = source.AxeValeurID;
            retVal.CompanyID = source.CompanyID;
            retVal.Deleted = source.Deleted;
            retVal.Id = source.Id;
            retVal.IsExcluded = source.IsExcluded;
            retVal.Percentage = source.Percentage;
            if (source.Axe != null)
            {
                retVal.Axe = MapToAxeModel(source.Axe);
            }
            else
            {
                retVal.Axe = null;
            }
            // Unlike Axe and Company around it, AxeValeur is passed straight to its mapper with no
            // null check, so that mapper's own null handling decides the result.
            retVal.AxeValeur = MapToAxeValeurModel(source.AxeValeur);
            if (source.Company != null)
            {
                retVal.Company = MapToCompanyModel(source.Company);
            }
            else
            {
                retVal.Company = null;
            }
            // The owning rule is mapped last and unguarded, like the other rule links in this
            // file. If the nested rule mapper maps variation rules in turn, the recursion depth is
            // set by the depth of the object graph.
            retVal.AccountingAllocationRule = MapToAccountingAllocationRuleModel1(source.AccountingAllocationRule);
            return retVal;
        }
        
        /// <summary>
        /// List form of the variation rule mapper. Null elements become null entries, and a null
        /// collection throws on Count.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.AccountingAllocationVariationRuleModel> MapToListOfAccountingAllocationVariationRuleModel(System.Collections.Generic.ICollection<obsario.Model.AccountingAllocationVariationRuleModel> source)
        {
            var retVal = new System.Collections.Generic.List<obsario.Model.AccountingAllocationVariationRuleModel>(source.Count);
            foreach (var item in source)
            {
                retVal.Add(MapToAccountingAllocationVariationRuleModel(item));
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies a role with its permission flags. There is no null guard, so a null source throws
        /// NullReferenceException on the first property read.
        /// </summary>
        private static obsario.Model.RoleModel MapToRoleModel(obsario.Model.RoleModel source)
        {
            // The permission flags are plain values copied one by one; a flag missing from this
            // list stays at the constructor default on the copy.
            var retVal = new obsario.Model.RoleModel();
            retVal.AccountID = source.AccountID;
            retVal.CanAccessInvoicesDataAnalysis = source.CanAccessInvoicesDataAnalysis;
            retVal.CanAccessIssuedCards = source.CanAccessIssuedCards;
            retVal.CanAccessIssuedCardsBalanceAccounts = source.CanAccessIssuedCardsBalanceAccounts;
            retVal.CanAccessIssuedCardsTransactions = source.CanAccessIssuedCardsTransactions;
            retVal.CanAddMissionOrder = source.CanAddMissionOrder;
            retVal.CanAddOBSARIO = source.CanAddOBSARIO;
            retVal.CanAddProviderInvoice = source.CanAddProviderInvoice;
            retVal.CanAddPurchaseRequest = source.CanAddPurchaseRequest;
            retVal.CanAdministrateAccount = source.CanAdministrateAccount;
            retVal.CanApprove = source.CanApprove;
            retVal.CanApproveMissionOrder = source.CanApproveMissionOrder;
            retVal.CanApproveProviderInvoice = source.CanApproveProviderInvoice;
            retVal.CanApprovePurchaseRequest = source.CanApprovePurchaseRequest;
            retVal.CanComptabiliser = source.CanComptabiliser;
            retVal.CanComptabiliserMissionOrder = source.CanComptabiliserMissionOrder;
            retVal.CanComptabiliserProviderInvoice = source.CanComptabiliserProviderInvoice;
            retVal.CanDefineSettings = source.CanDefineSettings;
            retVal.CanDefineSupplierInvoiceSettings = source.CanDefineSupplierInvoiceSettings;
            retVal.CanDeleteSupplierInvoice = source.CanDeleteSupplierInvoice;
            retVal.CanHandleExchangeRate = source.CanHandleExchangeRate;
            retVal.CanManageDisputeSupplierInvoice = source.CanManageDisputeSupplierInvoice;
            retVal.CanManageIssuedCards = source.CanManageIssuedCards;
            retVal.CanReadOnlySupplierInvoice = source.CanReadOnlySupplierInvoice;
            retVal.CanUseReporting = source.CanUseReporting;
            retVal.CanValidate = source.CanValidate;
            retVal.CanValidateMissionOrder = source.CanValidateMissionOrder;
            retVal.CanValidateProviderInvoice = source.CanValidateProviderInvoice;
            retVal.CreationDate = source.CreationDate;
            retVal.Enabled = source.Enabled;
            retVal.ID = source.ID;
            retVal.LastModifDate = source.LastModifDate;
            retVal.LastModifUserID = source.LastModifUserID;
            retVal.TradCode = (source.TradCode == null ? null : source.TradCode);
            retVal.UniqueID = (source.UniqueID == null ? null : source.UniqueID);
            retVal.Name = (source.Name == null ? null : source.Name);
            // Companies is not passed through a model mapper: the copy receives a new list built
            // by ToList over the same elements.
            if (source.Companies != null)
            {
                // ToList allocates a new list and copies the elements across, so adding or
                // removing entries on the copy leaves the source's collection unchanged while the
                // elements themselves stay the same.
                retVal.Companies = System.Linq.Enumerable.ToList(source.Companies);
            }
            else
            {
                retVal.Companies = null;
            }
            // Role permissions, in contrast, are rebuilt through their own list mapper when
            // present.
            if (source.RolePermissions != null)
            {
                retVal.RolePermissions = MapToListOfRolePermissionModel(source.RolePermissions);
            }
            else
            {
                retVal.RolePermissions = null;
            }
            return retVal;
        }

        /// <summary>
        /// Copies an axis pre-fill entry for a user. It returns null for null input, and the nested
        /// Axe is rebuilt only when present.
        /// </summary>
        private static obsario.Model.AxePreFillModel MapToAxePreFillModel(obsario.Model.AxePreFillModel source)
        {
            if (source == null)
            {
                return null;
            }
            var retVal = new obsario.Model.AxePreFillModel();
            retVal.AxeID = source.AxeID;
            retVal.AxeValeurID = source.AxeValeurID;
            retVal.ID = source.ID;
            retVal.IsPreFilled = source.IsPreFilled;
            retVal.Type = (source.Type == null ? null : source.Type);
            retVal.UserID = source.UserID;
            // AxeValeurCode is copied next to AxeValeurID without any check that the two agree;
            // both are taken verbatim from the source.
            retVal.AxeValeurCode = (source.AxeValeurCode == null ? null : source.AxeValeurCode);
            if (source.Axe != null)
            {
                retVal.Axe = MapToAxeModel(source.Axe);
            }
            else
            {
                retVal.Axe = null;
            }
            return retVal;
        }
        
        /// <summary>
        /// List form of the pre-fill mapper. Its output has the same count and order as the source.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.AxePreFillModel> MapToListOfAxePreFillModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.AxePreFillModel> source)
        {
            var retVal = new System.Collections.Generic.List<obsario.Model.AxePreFillModel>(source.Count);
            foreach (var item in source)
            {
                retVal.Add(MapToAxePreFillModel(item));
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies a user parameter key/value pair. It returns null for null input and otherwise
        /// builds a new instance through an initializer.
        /// </summary>
        private static obsario.Model.UserParameterModel MapToUserParameterModel(obsario.Model.UserParameterModel source)
        {
            if (source == null)
            {
                return null;
            }
            // Key and Value keep the source references, so two parameters with the same key are
            // copied as two separate entries; nothing here merges or deduplicates them.
            return new obsario.Model.UserParameterModel() {
                    Key = (source.Key == null ? null : source.Key),
                    UserID = source.UserID,
                    Value = (source.Value == null ? null : source.Value)
                };
        }
        
        /// <summary>
        /// List form of the user parameter mapper. Duplicate entries stay duplicated, and null
        /// entries stay null.
        /// </summary>
        private static System.Collections.Generic.List<obsario.Model.UserParameterModel> MapToListOfUserParameterModel(System.Collections.Generic.IReadOnlyCollection<obsario.Model.UserParameterModel> source)
        {
            var retVal = new System.Collections.Generic.List<obsario.Model.UserParameterModel>(source.Count);
            foreach (var item in source)
            {
                retVal.Add(MapToUserParameterModel(item));
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies a string collection into a new List. The new list holds the same string
        /// references in the same order, and a null collection throws when Count is read.
        /// </summary>
        private static System.Collections.Generic.List<string> MapToListOfString1(System.Collections.Generic.ICollection<string> source)
        {
            var retVal = new System.Collections.Generic.List<string>(source.Count);
            foreach (var item in source)
            {
                // The conditional adds the same reference whether or not it is null, so null
                // entries survive and the output count always equals the number of enumerated
                // items.
                retVal.Add(item == null ? null : item);
            }
            return retVal;
        }
        
        /// <summary>
        /// Copies a planned user company change. There is no null guard, so a null source throws
        /// NullReferenceException while the initializer reads its first property.
        /// </summary>
        private static obsario.Model.UserCompanyChangeModel MapToUserCompanyChangeModel(obsario.Model.UserCompanyChangeModel source)
        {
            // The current and new company and hierarchy ids, the change flags and all dates are
            // copied side by side without validation, so a copy may, for example, carry both
            // ChangeDone and ChangeAbandoned set if the source does.
            return new obsario.Model.UserCompanyChangeModel() {
                    ActualCompanyID = source.ActualCompanyID,
                    ActualHierarchyID = source.ActualHierarchyID,
                    ChangeAbandoned = source.ChangeAbandoned,
                    ChangeDone = source.ChangeDone,
                    Deleted = source.Deleted,
                    ID = source.ID,
                    NewCompanyID = source.NewCompanyID,
                    NewHierarchyID = source.NewHierarchyID,
                    NewReportBlockingDate = source.NewReportBlockingDate,
                    PlannedDate = source.PlannedDate,
                    RequestDate = source.RequestDate,
                    RequestedByUserID = source.RequestedByUserID,
                    UniqueID = (source.UniqueID == null ? null : source.UniqueID),
                    UserData = (source.UserData == null ? null : source.UserData),
                    UserID = source.UserID,
                    UsersToNotify = (source.UsersToNotify == null ? null : source.UsersToNotify),
                    UserMail = (source.UserMail == null ? null : source.UserMail),
                    NewCompanyName = (source.NewCompanyName == null ? null : source.NewCompanyName),
                    UserCulture = (source.UserCulture == null ? null : source.UserCulture)
                };
        }
        
        /// <summary>
        /// Copies a planned user profile change, shaped like the company change mapper above. It
        /// also dereferences source immediately, so null input throws NullReferenceException.
        /// </summary>
        private static obsario.Model.UserProfileChangeModel MapToUserProfileChangeModel(obsario.Model.UserProfileChangeModel source)
        {
            // The old and new profile ids and the translation code of the new profile are copied
            // as given; nothing here checks that the code matches the new profile id.
            return new obsario.Model.UserProfileChangeModel() {
                    ActualUserProfileID = source.ActualUserProfileID,
                    ChangeAbandoned = source.ChangeAbandoned,
                    ChangeDone = source.ChangeDone,
                    Deleted = source.Deleted,
                    ID = source.ID,
                    NewReportBlockingDate = source.NewReportBlockingDate,
                    NewUserProfileID = source.NewUserProfileID,
                    PlannedDate = source.PlannedDate,
                    RequestDate = source.RequestDate,
                    RequestedByUserID = source.RequestedByUserID,
                    UniqueID = (source.UniqueID == null ? null : source.UniqueID),
                    UserID = source.UserID,
                    UserMail = (source.UserMail == null ? null : source.UserMail),
                    NewUserProfileTradCode = (source.NewUserProfileTradCode == null ? null : source.NewUserProfileTradCode),
                    UserCulture = (source.UserCulture == null ? null : source.UserCulture)
                };
        }
    }
}
