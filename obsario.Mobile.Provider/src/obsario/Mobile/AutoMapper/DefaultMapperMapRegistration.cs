/*
 * Builds the process-wide ExpressMapper setup that converts between the local record types and the
 * shared model types, with one direction per method. RegisterTask1 walks a fixed list of
 * record-to-model pairs, and RegisterTask2 walks the same pairs reversed. Each method registers a
 * pair only when that pair's own boolean on the passed AutoMapperConfigurationOptions is true. The
 * options object is the only input and is only read; the static Mapper is the shared state that
 * every registration lands in. RegisterTask1 ends by calling OnAdditionalRegistration, so a caller
 * that runs only RegisterTask2 lacks the UserModel to ConnectedUser mapping unless it calls that
 * method itself.
 */
namespace obsario.Mobile.AutoMapper
{
    using obsario.Mobile.Provider;
    using ExpressMapper;

    /// <summary>
    /// Registers the ExpressMapper mappings between the SQLite record types in
    /// obsario.Mobile.Provider.DbEntities and the shared types in obsario.Model. Each pair is
    /// registered with no custom member setup, so ExpressMapper's default matching by member name
    /// decides which values are copied. Every mapping goes into the static Mapper, so the
    /// registrations are process-wide and are visible to every caller once these methods have run.
    /// </summary>
    public static class DefaultMapperMapRegistration
    {

        /// <summary>
        /// Walks the EntityToModel flags on co from top to bottom. For each flag that is true, it
        /// registers the record type as source and the matching Model type as destination; a false
        /// flag simply skips that pair. Only EntityToModel flags are read here, so the reverse
        /// direction is untouched. With every flag false, the only registration made is the one in
        /// OnAdditionalRegistration at the end. If co is null, the first flag read throws a
        /// NullReferenceException before anything is registered.
        /// </summary>
        public static void RegisterTask1(AutoMapperConfigurationOptions co)
        {
            // The three Granting pairs come first, ahead of the run from Account onward, which is
            // sorted by name without regard to case. RegisterTask2 keeps the very same sequence,
            // so the two methods can be compared block by block when a pair is added or removed.
            if (co.AxeValeurGrantingEntityToModel)
            {
                // Type arguments are source first, destination second: the AxeValeurGranting
                // record is read and AxeValeurGrantingModel is written. Swapping them would
                // register the model-to-record direction, which RegisterTask2 already handles
                // under a different flag.
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AxeValeurGranting, obsario.Model.AxeValeurGrantingModel>();
            }
            if (co.ExpenseReportTypeGrantingEntityToModel)
            {
                // Each block reads exactly one flag and makes at most one Register call. Switching
                // one pair on or off therefore never changes which other pairs get registered in
                // this run.
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseReportTypeGranting, obsario.Model.ExpenseReportTypeGrantingModel>();
            }
            if (co.VehiculeGrantingEntityToModel)
            {
                // VehiculeGranting is checked here, apart from the eight other Vehicule pairs near
                // the end of the method; its flag is independent of theirs.
                Mapper.Register<obsario.Mobile.Provider.DbEntities.VehiculeGranting, obsario.Model.VehiculeGrantingModel>();
            }
            if (co.AccountEntityToModel)
            {
                // Account starts the name-sorted part of the list. A record type added later to
                // DbEntities gets no registration from this class until two blocks are added: one
                // like this here, with its own flag on AutoMapperConfigurationOptions, and a
                // mirrored one in RegisterTask2.
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Account, obsario.Model.AccountModel>();
            }
            // The AdvancePayment family runs from here to AdvancePaymentRequestUpdate. Setting
            // AdvancePaymentEntityToModel alone registers only this parent pair. The File,
            // FileDocument, ManualAffectation, ManualList, Request and RequestUpdate pairs each
            // wait on their own flag below.
            if (co.AdvancePaymentEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AdvancePayment, obsario.Model.AdvancePaymentModel>();
            }
            if (co.AdvancePaymentFileEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AdvancePaymentFile, obsario.Model.AdvancePaymentFileModel>();
            }
            // Example: with AdvancePaymentFileEntityToModel true and
            // AdvancePaymentFileDocumentEntityToModel false, the block above registers
            // AdvancePaymentFile to AdvancePaymentFileModel and this block is skipped.
            // AdvancePaymentFileDocument then gets no record-to-model registration in this run.
            if (co.AdvancePaymentFileDocumentEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AdvancePaymentFileDocument, obsario.Model.AdvancePaymentFileDocumentModel>();
            }
            if (co.AdvancePaymentManualAffectationEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AdvancePaymentManualAffectation, obsario.Model.AdvancePaymentManualAffectationModel>();
            }
            if (co.AdvancePaymentManualListEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AdvancePaymentManualList, obsario.Model.AdvancePaymentManualListModel>();
            }
            // AdvancePaymentRequest and AdvancePaymentRequestUpdate are distinct record types with
            // distinct models; the Update pair is not implied by the Request pair.
            if (co.AdvancePaymentRequestEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AdvancePaymentRequest, obsario.Model.AdvancePaymentRequestModel>();
            }
            if (co.AdvancePaymentRequestUpdateEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AdvancePaymentRequestUpdate, obsario.Model.AdvancePaymentRequestUpdateModel>();
            }
            // ApplicationParameter is one of three parameter pairs, alongside
            // MobileDeviceParameter and UserParameter further down. Each has its own flag, and
            // none of them turns on another.
            if (co.ApplicationParameterEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ApplicationParameter, obsario.Model.ApplicationParameterModel>();
            }
            // AuditDetail is checked before AuditEntry only because of name order. With both flags
            // set, both pairs are registered in that sequence, and neither block reads anything
            // the other produces.
            if (co.AuditDetailEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AuditDetail, obsario.Model.AuditDetailModel>();
            }
            if (co.AuditEntryEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AuditEntry, obsario.Model.AuditEntryModel>();
            }
            // The Axe family follows: Axe, AxePreFill, AxeStatusInCateg, AxeValeur and
            // AxeValeurForfeit. AxeValeurGranting shares the prefix but sits at the top of the
            // method, so searching by name position alone will miss it.
            if (co.AxeEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Axe, obsario.Model.AxeModel>();
            }
            if (co.AxePreFillEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AxePreFill, obsario.Model.AxePreFillModel>();
            }
            if (co.AxeStatusInCategEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AxeStatusInCateg, obsario.Model.AxeStatusInCategModel>();
            }
            if (co.AxeValeurEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AxeValeur, obsario.Model.AxeValeurModel>();
            }
            // AxeValeurForfeit and AxeValeur are separate pairs; enabling AxeValeurEntityToModel
            // above does not register the Forfeit pair.
            if (co.AxeValeurForfeitEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.AxeValeurForfeit, obsario.Model.AxeValeurForfeitModel>();
            }
            // The three Bank pairs, BankAccount, BankConnection and BankTransaction, are
            // independent of each other. With only BankTransactionEntityToModel set, just the
            // transaction pair is registered.
            if (co.BankAccountEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.BankAccount, obsario.Model.BankAccountModel>();
            }
            if (co.BankConnectionEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.BankConnection, obsario.Model.BankConnectionModel>();
            }
            if (co.BankTransactionEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.BankTransaction, obsario.Model.BankTransactionModel>();
            }
            // ChartWidget sits between the Bank and Client pairs purely by name order.
            if (co.ChartWidgetEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ChartWidget, obsario.Model.ChartWidgetModel>();
            }
            // Client, Company, CompanyAccountNumber and Country each register one pair in one
            // direction only. The matching model-to-record pairs need the ModelToEntity flags that
            // RegisterTask2 reads.
            if (co.ClientEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Client, obsario.Model.ClientModel>();
            }
            if (co.CompanyEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Company, obsario.Model.CompanyModel>();
            }
            if (co.CompanyAccountNumberEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.CompanyAccountNumber, obsario.Model.CompanyAccountNumberModel>();
            }
            if (co.CountryEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Country, obsario.Model.CountryModel>();
            }
            // DailyProcess and DailyProcessItem have separate flags; setting only
            // DailyProcessEntityToModel registers the parent pair alone.
            if (co.DailyProcessEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.DailyProcess, obsario.Model.DailyProcessModel>();
            }
            if (co.DailyProcessItemEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.DailyProcessItem, obsario.Model.DailyProcessItemModel>();
            }
            if (co.DateFormatEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.DateFormat, obsario.Model.DateFormatModel>();
            }
            // Devise, DeviseConvRate and DevisesUsed are three distinct record types despite the
            // shared prefix. The plural in DevisesUsed appears in the record, the model and the
            // flag alike, and LanguagesUsed below follows the same pattern.
            if (co.DeviseEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Devise, obsario.Model.DeviseModel>();
            }
            if (co.DeviseConvRateEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.DeviseConvRate, obsario.Model.DeviseConvRateModel>();
            }
            if (co.DevisesUsedEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.DevisesUsed, obsario.Model.DevisesUsedModel>();
            }
            // Document opens four pairs in name order: Document, DocumentProbatingLog,
            // DocumentScan and DocumentScanList. As with every pair in this method, the
            // destination is the record's own name plus the Model suffix in obsario.Model.
            if (co.DocumentEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Document, obsario.Model.DocumentModel>();
            }
            if (co.DocumentProbatingLogEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.DocumentProbatingLog, obsario.Model.DocumentProbatingLogModel>();
            }
            if (co.DocumentScanEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.DocumentScan, obsario.Model.DocumentScanModel>();
            }
            if (co.DocumentScanListEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.DocumentScanList, obsario.Model.DocumentScanListModel>();
            }
            // The record type is named Entity, so its flag reads EntityEntityToModel: the type
            // name followed by the usual EntityToModel suffix.
            if (co.EntityEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Entity, obsario.Model.EntityModel>();
            }
            // Expense opens the longest run of related pairs. The order inside it ignores case,
            // which is why ExpenseCategCountryVatRecoverableRate comes before ExpenseCategory
            // while ExpenseCategTaxType comes after ExpenseCategoryLimit.
            if (co.ExpenseEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Expense, obsario.Model.ExpenseModel>();
            }
            if (co.ExpenseCategCountryVatRecoverableRateEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseCategCountryVatRecoverableRate, obsario.Model.ExpenseCategCountryVatRecoverableRateModel>();
            }
            if (co.ExpenseCategoryEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseCategory, obsario.Model.ExpenseCategoryModel>();
            }
            if (co.ExpenseCategoryLimitEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseCategoryLimit, obsario.Model.ExpenseCategoryLimitModel>();
            }
            if (co.ExpenseCategTaxTypeEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseCategTaxType, obsario.Model.ExpenseCategTaxTypeModel>();
            }
            // ExpensePending is a record type of its own with its own model. It is converted only
            // when this flag is set, whatever ExpenseEntityToModel says.
            if (co.ExpensePendingEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpensePending, obsario.Model.ExpensePendingModel>();
            }
            // The four ExpensePerDiem pairs (ExpensePerDiem, ExpensePerDiemExpense,
            // ExpensePerDiemStep and ExpensePerDiemVariableAmount) are separate from the five
            // PerDiem pairs further down, which have flags of their own.
            if (co.ExpensePerDiemEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpensePerDiem, obsario.Model.ExpensePerDiemModel>();
            }
            if (co.ExpensePerDiemExpenseEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpensePerDiemExpense, obsario.Model.ExpensePerDiemExpenseModel>();
            }
            if (co.ExpensePerDiemStepEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpensePerDiemStep, obsario.Model.ExpensePerDiemStepModel>();
            }
            if (co.ExpensePerDiemVariableAmountEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpensePerDiemVariableAmount, obsario.Model.ExpensePerDiemVariableAmountModel>();
            }
            // The ExpenseReport group runs from here to ExpenseReportValidationStep. A misspelt
            // flag name in any block would stop the build rather than skip the pair quietly, since
            // each flag is a member access on co and each type pair is checked by the compiler.
            if (co.ExpenseReportEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseReport, obsario.Model.ExpenseReportModel>();
            }
            if (co.ExpenseReportAccountingEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseReportAccounting, obsario.Model.ExpenseReportAccountingModel>();
            }
            if (co.ExpenseReportAccountingDocumentEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseReportAccountingDocument, obsario.Model.ExpenseReportAccountingDocumentModel>();
            }
            // ExpenseReportAccountingDocumentConnectorAttempt is a separate pair from
            // ExpenseReportAccountingDocument above it; registering the document pair does not
            // register the connector attempt pair.
            if (co.ExpenseReportAccountingDocumentConnectorAttemptEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseReportAccountingDocumentConnectorAttempt, obsario.Model.ExpenseReportAccountingDocumentConnectorAttemptModel>();
            }
            if (co.ExpenseReportTypeEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseReportType, obsario.Model.ExpenseReportTypeModel>();
            }
            // ExpenseReportTypesSubmissionPeriodAllowed keeps the plural Types in the record name,
            // the model name and the flag. It sorts ahead of ExpenseReportTypeWfProfile because s
            // comes before w.
            if (co.ExpenseReportTypesSubmissionPeriodAllowedEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseReportTypesSubmissionPeriodAllowed, obsario.Model.ExpenseReportTypesSubmissionPeriodAllowedModel>();
            }
            if (co.ExpenseReportTypeWfProfileEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseReportTypeWfProfile, obsario.Model.ExpenseReportTypeWfProfileModel>();
            }
            if (co.ExpenseReportValidationStepEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseReportValidationStep, obsario.Model.ExpenseReportValidationStepModel>();
            }
            // ExpensesAxesValeur starts with the plural Expenses, which is why it sorts after
            // ExpenseReportValidationStep and before ExpenseTaxe.
            if (co.ExpensesAxesValeurEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpensesAxesValeur, obsario.Model.ExpensesAxesValeurModel>();
            }
            if (co.ExpenseTaxeEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseTaxe, obsario.Model.ExpenseTaxeModel>();
            }
            // ExpenseValidationMessage and ExpenseValidationMessageValue are registered under
            // separate flags. With only the first set, the Value pair gets no record-to-model
            // registration in this run.
            if (co.ExpenseValidationMessageEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseValidationMessage, obsario.Model.ExpenseValidationMessageModel>();
            }
            if (co.ExpenseValidationMessageValueEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ExpenseValidationMessageValue, obsario.Model.ExpenseValidationMessageValueModel>();
            }
            // FavTrip and the two FlatRateDeductionTemplate pairs below each depend only on their
            // own flag.
            if (co.FavTripEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.FavTrip, obsario.Model.FavTripModel>();
            }
            if (co.FlatRateDeductionTemplateEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.FlatRateDeductionTemplate, obsario.Model.FlatRateDeductionTemplateModel>();
            }
            // FlatRateDeductionTemplateAmount is not implied by FlatRateDeductionTemplate; both
            // flags must be set to register both pairs.
            if (co.FlatRateDeductionTemplateAmountEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.FlatRateDeductionTemplateAmount, obsario.Model.FlatRateDeductionTemplateAmountModel>();
            }
            // Hierarchy is checked before FenrarenSageUpdate, one of two places where the list
            // leaves name order; the other is the Granting pairs at the top. The shown code makes
            // no block depend on an earlier one.
            if (co.HierarchyEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Hierarchy, obsario.Model.HierarchyModel>();
            }
            if (co.FenrarenSageUpdateEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.FenrarenSageUpdate, obsario.Model.FenrarenSageUpdateModel>();
            }
            // Install through InternalMailMessage follow in name order. InternalMailConversation
            // and InternalMailMessage are separate pairs, so enabling one does not bring in the
            // other.
            if (co.InstallEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Install, obsario.Model.InstallModel>();
            }
            if (co.InternalGuestEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.InternalGuest, obsario.Model.InternalGuestModel>();
            }
            if (co.InternalMailConversationEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.InternalMailConversation, obsario.Model.InternalMailConversationModel>();
            }
            if (co.InternalMailMessageEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.InternalMailMessage, obsario.Model.InternalMailMessageModel>();
            }
            // Language and LanguagesUsed are distinct pairs; the second is plural-named in the
            // same way as DevisesUsed.
            if (co.LanguageEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Language, obsario.Model.LanguageModel>();
            }
            if (co.LanguagesUsedEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.LanguagesUsed, obsario.Model.LanguagesUsedModel>();
            }
            // Three MobileDevice pairs follow: MobileDevice, MobileDeviceParameter and
            // MobileDevicePushNotification, each with its own flag.
            if (co.MobileDeviceEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.MobileDevice, obsario.Model.MobileDeviceModel>();
            }
            if (co.MobileDeviceParameterEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.MobileDeviceParameter, obsario.Model.MobileDeviceParameterModel>();
            }
            if (co.MobileDevicePushNotificationEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.MobileDevicePushNotification, obsario.Model.MobileDevicePushNotificationModel>();
            }
            // PaymentMethod stands alone; no other block in this method refers to it.
            if (co.PaymentMethodEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.PaymentMethod, obsario.Model.PaymentMethodModel>();
            }
            // The five PerDiem pairs (PerDiem, PerDiemAmount, PerDiemCompanyAffected, PerDiemPlace
            // and PerDiemVariable) are independent of the ExpensePerDiem pairs above. A caller
            // that needs both families must set both groups of flags.
            if (co.PerDiemEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.PerDiem, obsario.Model.PerDiemModel>();
            }
            if (co.PerDiemAmountEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.PerDiemAmount, obsario.Model.PerDiemAmountModel>();
            }
            if (co.PerDiemCompanyAffectedEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.PerDiemCompanyAffected, obsario.Model.PerDiemCompanyAffectedModel>();
            }
            if (co.PerDiemPlaceEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.PerDiemPlace, obsario.Model.PerDiemPlaceModel>();
            }
            if (co.PerDiemVariableEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.PerDiemVariable, obsario.Model.PerDiemVariableModel>();
            }
            // PublicDayOff and UserDayOff further down are separate pairs with separate flags.
            if (co.PublicDayOffEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.PublicDayOff, obsario.Model.PublicDayOffModel>();
            }
            // Receipt is unrelated by name to Document and DocumentScan above; its flag is read on
            // its own.
            if (co.ReceiptEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Receipt, obsario.Model.ReceiptModel>();
            }
            // ReportingDataOrSort and ReportingFile are two independent pairs.
            if (co.ReportingDataOrSortEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ReportingDataOrSort, obsario.Model.ReportingDataOrSortModel>();
            }
            if (co.ReportingFileEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ReportingFile, obsario.Model.ReportingFileModel>();
            }
            // Role, SsoIdentityProvider and Status each register one pair. Status here is the
            // record named Status, not VehiculeStatus, which has its own block further down.
            if (co.RoleEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Role, obsario.Model.RoleModel>();
            }
            if (co.SsoIdentityProviderEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.SsoIdentityProvider, obsario.Model.SsoIdentityProviderModel>();
            }
            if (co.StatusEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Status, obsario.Model.StatusModel>();
            }
            // Six Sync pairs follow: SyncClientData, SyncClientPackage, SyncError, SyncLog,
            // SyncServerData and SyncServerPackage. The client and server pairs are separate
            // registrations, so enabling the client pairs does not register the server pairs.
            if (co.SyncClientDataEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.SyncClientData, obsario.Model.SyncClientDataModel>();
            }
            if (co.SyncClientPackageEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.SyncClientPackage, obsario.Model.SyncClientPackageModel>();
            }
            if (co.SyncErrorEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.SyncError, obsario.Model.SyncErrorModel>();
            }
            if (co.SyncLogEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.SyncLog, obsario.Model.SyncLogModel>();
            }
            if (co.SyncServerDataEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.SyncServerData, obsario.Model.SyncServerDataModel>();
            }
            if (co.SyncServerPackageEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.SyncServerPackage, obsario.Model.SyncServerPackageModel>();
            }
            // TaxRate and TaxType are the general tax pairs. ExpenseCategTaxType and ExpenseTaxe
            // above are distinct types with their own flags.
            if (co.TaxRateEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.TaxRate, obsario.Model.TaxRateModel>();
            }
            if (co.TaxTypeEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.TaxType, obsario.Model.TaxTypeModel>();
            }
            // Traduction is the last pair before the User group.
            if (co.TraductionEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Traduction, obsario.Model.TraductionModel>();
            }
            // User maps to UserModel here. The UserModel to ConnectedUser pair added by
            // OnAdditionalRegistration is a different registration, made whatever this flag says,
            // and no User to ConnectedUser pair is registered anywhere in this class.
            if (co.UserEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.User, obsario.Model.UserModel>();
            }
            if (co.UserDayOffEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.UserDayOff, obsario.Model.UserDayOffModel>();
            }
            // UserMembership, UserParameter and UserProfile each depend only on their own flag,
            // not on UserEntityToModel.
            if (co.UserMembershipEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.UserMembership, obsario.Model.UserMembershipModel>();
            }
            if (co.UserParameterEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.UserParameter, obsario.Model.UserParameterModel>();
            }
            if (co.UserProfileEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.UserProfile, obsario.Model.UserProfileModel>();
            }
            // VatFuelSpecificRule sits before the Vehicule group by name order; nothing in this
            // code links it to VehiculeFuel below.
            if (co.VatFuelSpecificRuleEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.VatFuelSpecificRule, obsario.Model.VatFuelSpecificRuleModel>();
            }
            // Eight Vehicule pairs follow, from Vehicule to VehiculeType. Together with
            // VehiculeGranting at the top of the method, that makes nine Vehicule-prefixed pairs,
            // each with its own flag.
            if (co.VehiculeEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Vehicule, obsario.Model.VehiculeModel>();
            }
            if (co.VehiculeBaremKmEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.VehiculeBaremKm, obsario.Model.VehiculeBaremKmModel>();
            }
            // VehiculeBaremKmValues is a separate pair from VehiculeBaremKm. Setting only
            // VehiculeBaremKmEntityToModel leaves the Values pair unregistered in this direction.
            if (co.VehiculeBaremKmValuesEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.VehiculeBaremKmValues, obsario.Model.VehiculeBaremKmValuesModel>();
            }
            if (co.VehiculeClassificationEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.VehiculeClassification, obsario.Model.VehiculeClassificationModel>();
            }
            if (co.VehiculeDocumentEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.VehiculeDocument, obsario.Model.VehiculeDocumentModel>();
            }
            if (co.VehiculeFuelEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.VehiculeFuel, obsario.Model.VehiculeFuelModel>();
            }
            if (co.VehiculeStatusEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.VehiculeStatus, obsario.Model.VehiculeStatusModel>();
            }
            if (co.VehiculeTypeEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.VehiculeType, obsario.Model.VehiculeTypeModel>();
            }
            // The View pairs are handled exactly like the other record types:
            // ViewExpenseReportDisplay, seven ViewExportAcc pairs and ViewIncome, each gated by
            // its own flag.
            if (co.ViewExpenseReportDisplayEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ViewExpenseReportDisplay, obsario.Model.ViewExpenseReportDisplayModel>();
            }
            if (co.ViewExportAccAxeEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ViewExportAccAxe, obsario.Model.ViewExportAccAxeModel>();
            }
            if (co.ViewExportAccExpenseEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ViewExportAccExpense, obsario.Model.ViewExportAccExpenseModel>();
            }
            // ViewExportAccMultiVAT, and ViewExportAccTaxMultiVAT below, keep VAT in capitals in
            // the record, model and flag names alike.
            if (co.ViewExportAccMultiVATEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ViewExportAccMultiVAT, obsario.Model.ViewExportAccMultiVATModel>();
            }
            if (co.ViewExportAccReportEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ViewExportAccReport, obsario.Model.ViewExportAccReportModel>();
            }
            if (co.ViewExportAccTaxeEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ViewExportAccTaxe, obsario.Model.ViewExportAccTaxeModel>();
            }
            // ViewExportAccTaxMultiVAT follows ViewExportAccTaxe because the order ignores case
            // and e sorts before M.
            if (co.ViewExportAccTaxMultiVATEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ViewExportAccTaxMultiVAT, obsario.Model.ViewExportAccTaxMultiVATModel>();
            }
            if (co.ViewExportAccWorkflowEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ViewExportAccWorkflow, obsario.Model.ViewExportAccWorkflowModel>();
            }
            if (co.ViewIncomeEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.ViewIncome, obsario.Model.ViewIncomeModel>();
            }
            // Wingman is the last pair before the Workflow group.
            if (co.WingmanEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Wingman, obsario.Model.WingmanModel>();
            }
            // Workflow, WorkflowStep and WorkflowStepAxeValeur are three pairs with three flags;
            // WorkflowStepAxeValeur is the final flag-gated registration in this method.
            if (co.WorkflowEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.Workflow, obsario.Model.WorkflowModel>();
            }
            if (co.WorkflowStepEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.WorkflowStep, obsario.Model.WorkflowStepModel>();
            }
            if (co.WorkflowStepAxeValeurEntityToModel)
            {
                Mapper.Register<obsario.Mobile.Provider.DbEntities.WorkflowStepAxeValeur, obsario.Model.WorkflowStepAxeValeurModel>();
            }
            // Runs after every flag has been checked, whatever their values, so a completed
            // RegisterTask1 always ends with the UserModel to ConnectedUser pair registered. If
            // any Register call above throws, this call is not reached, and neither are the blocks
            // after the failing one.
            OnAdditionalRegistration();
        }

        /// <summary>
        /// Mirrors RegisterTask1: the same type pairs in the same order, with the obsario.Model
        /// type as source and the record type as destination, each gated by its matching
        /// ModelToEntity flag. It reads none of the EntityToModel flags, so running it alone gives
        /// only the model-to-record direction. Unlike RegisterTask1, it does not call
        /// OnAdditionalRegistration, and with every ModelToEntity flag false it registers nothing
        /// at all. A null co throws on the first flag read.
        /// </summary>
        public static void RegisterTask2(AutoMapperConfigurationOptions co)
        {
            // This is the first block of RegisterTask1 with the type arguments swapped:
            // AxeValeurGrantingModel is read and the AxeValeurGranting record is written. Its flag
            // ends in ModelToEntity, so it is independent of AxeValeurGrantingEntityToModel.
            if (co.AxeValeurGrantingModelToEntity)
            {
                Mapper.Register<obsario.Model.AxeValeurGrantingModel, obsario.Mobile.Provider.DbEntities.AxeValeurGranting>();
            }
            if (co.ExpenseReportTypeGrantingModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseReportTypeGrantingModel, obsario.Mobile.Provider.DbEntities.ExpenseReportTypeGranting>();
            }
            if (co.VehiculeGrantingModelToEntity)
            {
                Mapper.Register<obsario.Model.VehiculeGrantingModel, obsario.Mobile.Provider.DbEntities.VehiculeGranting>();
            }
            // Example: with AccountEntityToModel and AccountModelToEntity both true, running both
            // methods registers Account to AccountModel and AccountModel to Account, so both
            // directions exist. With only AccountEntityToModel true, this block is skipped and
            // only the record-to-model direction is registered.
            if (co.AccountModelToEntity)
            {
                Mapper.Register<obsario.Model.AccountModel, obsario.Mobile.Provider.DbEntities.Account>();
            }
            // As in RegisterTask1, each AdvancePayment pair has its own flag; enabling
            // AdvancePaymentModelToEntity registers only the parent pair in this direction.
            if (co.AdvancePaymentModelToEntity)
            {
                Mapper.Register<obsario.Model.AdvancePaymentModel, obsario.Mobile.Provider.DbEntities.AdvancePayment>();
            }
            if (co.AdvancePaymentFileModelToEntity)
            {
                Mapper.Register<obsario.Model.AdvancePaymentFileModel, obsario.Mobile.Provider.DbEntities.AdvancePaymentFile>();
            }
            if (co.AdvancePaymentFileDocumentModelToEntity)
            {
                Mapper.Register<obsario.Model.AdvancePaymentFileDocumentModel, obsario.Mobile.Provider.DbEntities.AdvancePaymentFileDocument>();
            }
            if (co.AdvancePaymentManualAffectationModelToEntity)
            {
                Mapper.Register<obsario.Model.AdvancePaymentManualAffectationModel, obsario.Mobile.Provider.DbEntities.AdvancePaymentManualAffectation>();
            }
            if (co.AdvancePaymentManualListModelToEntity)
            {
                Mapper.Register<obsario.Model.AdvancePaymentManualListModel, obsario.Mobile.Provider.DbEntities.AdvancePaymentManualList>();
            }
            if (co.AdvancePaymentRequestModelToEntity)
            {
                Mapper.Register<obsario.Model.AdvancePaymentRequestModel, obsario.Mobile.Provider.DbEntities.AdvancePaymentRequest>();
            }
            if (co.AdvancePaymentRequestUpdateModelToEntity)
            {
                Mapper.Register<obsario.Model.AdvancePaymentRequestUpdateModel, obsario.Mobile.Provider.DbEntities.AdvancePaymentRequestUpdate>();
            }
            if (co.ApplicationParameterModelToEntity)
            {
                Mapper.Register<obsario.Model.ApplicationParameterModel, obsario.Mobile.Provider.DbEntities.ApplicationParameter>();
            }
            // A pair can end up one-way: with AuditEntryEntityToModel true and
            // AuditEntryModelToEntity false, records convert to models, but nothing is registered
            // here for the reverse.
            if (co.AuditDetailModelToEntity)
            {
                Mapper.Register<obsario.Model.AuditDetailModel, obsario.Mobile.Provider.DbEntities.AuditDetail>();
            }
            if (co.AuditEntryModelToEntity)
            {
                Mapper.Register<obsario.Model.AuditEntryModel, obsario.Mobile.Provider.DbEntities.AuditEntry>();
            }
            // The Axe pairs are reversed here in the same order as in RegisterTask1, from Axe to
            // AxeValeurForfeit.
            if (co.AxeModelToEntity)
            {
                Mapper.Register<obsario.Model.AxeModel, obsario.Mobile.Provider.DbEntities.Axe>();
            }
            if (co.AxePreFillModelToEntity)
            {
                Mapper.Register<obsario.Model.AxePreFillModel, obsario.Mobile.Provider.DbEntities.AxePreFill>();
            }
            if (co.AxeStatusInCategModelToEntity)
            {
                Mapper.Register<obsario.Model.AxeStatusInCategModel, obsario.Mobile.Provider.DbEntities.AxeStatusInCateg>();
            }
            if (co.AxeValeurModelToEntity)
            {
                Mapper.Register<obsario.Model.AxeValeurModel, obsario.Mobile.Provider.DbEntities.AxeValeur>();
            }
            if (co.AxeValeurForfeitModelToEntity)
            {
                Mapper.Register<obsario.Model.AxeValeurForfeitModel, obsario.Mobile.Provider.DbEntities.AxeValeurForfeit>();
            }
            // The Bank, ChartWidget and Client pairs mirror their RegisterTask1 blocks; only the
            // argument order and the flag suffix differ.
            if (co.BankAccountModelToEntity)
            {
                Mapper.Register<obsario.Model.BankAccountModel, obsario.Mobile.Provider.DbEntities.BankAccount>();
            }
            if (co.BankConnectionModelToEntity)
            {
                Mapper.Register<obsario.Model.BankConnectionModel, obsario.Mobile.Provider.DbEntities.BankConnection>();
            }
            if (co.BankTransactionModelToEntity)
            {
                Mapper.Register<obsario.Model.BankTransactionModel, obsario.Mobile.Provider.DbEntities.BankTransaction>();
            }
            if (co.ChartWidgetModelToEntity)
            {
                Mapper.Register<obsario.Model.ChartWidgetModel, obsario.Mobile.Provider.DbEntities.ChartWidget>();
            }
            if (co.ClientModelToEntity)
            {
                Mapper.Register<obsario.Model.ClientModel, obsario.Mobile.Provider.DbEntities.Client>();
            }
            if (co.CompanyModelToEntity)
            {
                Mapper.Register<obsario.Model.CompanyModel, obsario.Mobile.Provider.DbEntities.Company>();
            }
            if (co.CompanyAccountNumberModelToEntity)
            {
                Mapper.Register<obsario.Model.CompanyAccountNumberModel, obsario.Mobile.Provider.DbEntities.CompanyAccountNumber>();
            }
            if (co.CountryModelToEntity)
            {
                Mapper.Register<obsario.Model.CountryModel, obsario.Mobile.Provider.DbEntities.Country>();
            }
            if (co.DailyProcessModelToEntity)
            {
                Mapper.Register<obsario.Model.DailyProcessModel, obsario.Mobile.Provider.DbEntities.DailyProcess>();
            }
            if (co.DailyProcessItemModelToEntity)
            {
                Mapper.Register<obsario.Model.DailyProcessItemModel, obsario.Mobile.Provider.DbEntities.DailyProcessItem>();
            }
            if (co.DateFormatModelToEntity)
            {
                Mapper.Register<obsario.Model.DateFormatModel, obsario.Mobile.Provider.DbEntities.DateFormat>();
            }
            // The Devise pairs mirror RegisterTask1 in this direction; DevisesUsedModelToEntity
            // keeps the plural spelling of the type.
            if (co.DeviseModelToEntity)
            {
                Mapper.Register<obsario.Model.DeviseModel, obsario.Mobile.Provider.DbEntities.Devise>();
            }
            if (co.DeviseConvRateModelToEntity)
            {
                Mapper.Register<obsario.Model.DeviseConvRateModel, obsario.Mobile.Provider.DbEntities.DeviseConvRate>();
            }
            if (co.DevisesUsedModelToEntity)
            {
                Mapper.Register<obsario.Model.DevisesUsedModel, obsario.Mobile.Provider.DbEntities.DevisesUsed>();
            }
            if (co.DocumentModelToEntity)
            {
                Mapper.Register<obsario.Model.DocumentModel, obsario.Mobile.Provider.DbEntities.Document>();
            }
            if (co.DocumentProbatingLogModelToEntity)
            {
                Mapper.Register<obsario.Model.DocumentProbatingLogModel, obsario.Mobile.Provider.DbEntities.DocumentProbatingLog>();
            }
            if (co.DocumentScanModelToEntity)
            {
                Mapper.Register<obsario.Model.DocumentScanModel, obsario.Mobile.Provider.DbEntities.DocumentScan>();
            }
            if (co.DocumentScanListModelToEntity)
            {
                Mapper.Register<obsario.Model.DocumentScanListModel, obsario.Mobile.Provider.DbEntities.DocumentScanList>();
            }
            // The Entity record's reverse flag is EntityModelToEntity, built by the same rule:
            // type name, then ModelToEntity.
            if (co.EntityModelToEntity)
            {
                Mapper.Register<obsario.Model.EntityModel, obsario.Mobile.Provider.DbEntities.Entity>();
            }
            // The Expense run appears in the same case-insensitive order as in RegisterTask1, so a
            // pair added to one method can be placed at the matching spot in the other.
            if (co.ExpenseModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseModel, obsario.Mobile.Provider.DbEntities.Expense>();
            }
            if (co.ExpenseCategCountryVatRecoverableRateModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseCategCountryVatRecoverableRateModel, obsario.Mobile.Provider.DbEntities.ExpenseCategCountryVatRecoverableRate>();
            }
            if (co.ExpenseCategoryModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseCategoryModel, obsario.Mobile.Provider.DbEntities.ExpenseCategory>();
            }
            if (co.ExpenseCategoryLimitModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseCategoryLimitModel, obsario.Mobile.Provider.DbEntities.ExpenseCategoryLimit>();
            }
            if (co.ExpenseCategTaxTypeModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseCategTaxTypeModel, obsario.Mobile.Provider.DbEntities.ExpenseCategTaxType>();
            }
            if (co.ExpensePendingModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpensePendingModel, obsario.Mobile.Provider.DbEntities.ExpensePending>();
            }
            if (co.ExpensePerDiemModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpensePerDiemModel, obsario.Mobile.Provider.DbEntities.ExpensePerDiem>();
            }
            if (co.ExpensePerDiemExpenseModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpensePerDiemExpenseModel, obsario.Mobile.Provider.DbEntities.ExpensePerDiemExpense>();
            }
            if (co.ExpensePerDiemStepModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpensePerDiemStepModel, obsario.Mobile.Provider.DbEntities.ExpensePerDiemStep>();
            }
            if (co.ExpensePerDiemVariableAmountModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpensePerDiemVariableAmountModel, obsario.Mobile.Provider.DbEntities.ExpensePerDiemVariableAmount>();
            }
            // The ExpenseReport pairs reverse their RegisterTask1 counterparts one for one, each
            // waiting on its own ModelToEntity flag.
            if (co.ExpenseReportModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseReportModel, obsario.Mobile.Provider.DbEntities.ExpenseReport>();
            }
            if (co.ExpenseReportAccountingModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseReportAccountingModel, obsario.Mobile.Provider.DbEntities.ExpenseReportAccounting>();
            }
            if (co.ExpenseReportAccountingDocumentModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseReportAccountingDocumentModel, obsario.Mobile.Provider.DbEntities.ExpenseReportAccountingDocument>();
            }
            if (co.ExpenseReportAccountingDocumentConnectorAttemptModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseReportAccountingDocumentConnectorAttemptModel, obsario.Mobile.Provider.DbEntities.ExpenseReportAccountingDocumentConnectorAttempt>();
            }
            if (co.ExpenseReportTypeModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseReportTypeModel, obsario.Mobile.Provider.DbEntities.ExpenseReportType>();
            }
            if (co.ExpenseReportTypesSubmissionPeriodAllowedModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseReportTypesSubmissionPeriodAllowedModel, obsario.Mobile.Provider.DbEntities.ExpenseReportTypesSubmissionPeriodAllowed>();
            }
            if (co.ExpenseReportTypeWfProfileModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseReportTypeWfProfileModel, obsario.Mobile.Provider.DbEntities.ExpenseReportTypeWfProfile>();
            }
            if (co.ExpenseReportValidationStepModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseReportValidationStepModel, obsario.Mobile.Provider.DbEntities.ExpenseReportValidationStep>();
            }
            if (co.ExpensesAxesValeurModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpensesAxesValeurModel, obsario.Mobile.Provider.DbEntities.ExpensesAxesValeur>();
            }
            if (co.ExpenseTaxeModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseTaxeModel, obsario.Mobile.Provider.DbEntities.ExpenseTaxe>();
            }
            if (co.ExpenseValidationMessageModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseValidationMessageModel, obsario.Mobile.Provider.DbEntities.ExpenseValidationMessage>();
            }
            if (co.ExpenseValidationMessageValueModelToEntity)
            {
                Mapper.Register<obsario.Model.ExpenseValidationMessageValueModel, obsario.Mobile.Provider.DbEntities.ExpenseValidationMessageValue>();
            }
            if (co.FavTripModelToEntity)
            {
                Mapper.Register<obsario.Model.FavTripModel, obsario.Mobile.Provider.DbEntities.FavTrip>();
            }
            if (co.FlatRateDeductionTemplateModelToEntity)
            {
                Mapper.Register<obsario.Model.FlatRateDeductionTemplateModel, obsario.Mobile.Provider.DbEntities.FlatRateDeductionTemplate>();
            }
            if (co.FlatRateDeductionTemplateAmountModelToEntity)
            {
                Mapper.Register<obsario.Model.FlatRateDeductionTemplateAmountModel, obsario.Mobile.Provider.DbEntities.FlatRateDeductionTemplateAmount>();
            }
            // Hierarchy precedes FenrarenSageUpdate here as well, matching the spot where
            // RegisterTask1 leaves name order.
            if (co.HierarchyModelToEntity)
            {
                Mapper.Register<obsario.Model.HierarchyModel, obsario.Mobile.Provider.DbEntities.Hierarchy>();
            }
            if (co.FenrarenSageUpdateModelToEntity)
            {
                Mapper.Register<obsario.Model.FenrarenSageUpdateModel, obsario.Mobile.Provider.DbEntities.FenrarenSageUpdate>();
            }
            if (co.InstallModelToEntity)
            {
                Mapper.Register<obsario.Model.InstallModel, obsario.Mobile.Provider.DbEntities.Install>();
            }
            if (co.InternalGuestModelToEntity)
            {
                Mapper.Register<obsario.Model.InternalGuestModel, obsario.Mobile.Provider.DbEntities.InternalGuest>();
            }
            if (co.InternalMailConversationModelToEntity)
            {
                Mapper.Register<obsario.Model.InternalMailConversationModel, obsario.Mobile.Provider.DbEntities.InternalMailConversation>();
            }
            if (co.InternalMailMessageModelToEntity)
            {
                Mapper.Register<obsario.Model.InternalMailMessageModel, obsario.Mobile.Provider.DbEntities.InternalMailMessage>();
            }
            if (co.LanguageModelToEntity)
            {
                Mapper.Register<obsario.Model.LanguageModel, obsario.Mobile.Provider.DbEntities.Language>();
            }
            if (co.LanguagesUsedModelToEntity)
            {
                Mapper.Register<obsario.Model.LanguagesUsedModel, obsario.Mobile.Provider.DbEntities.LanguagesUsed>();
            }
            // MobileDevice, PaymentMethod and the PerDiem pairs mirror their RegisterTask1 blocks;
            // each reverse registration waits on its ModelToEntity flag alone.
            if (co.MobileDeviceModelToEntity)
            {
                Mapper.Register<obsario.Model.MobileDeviceModel, obsario.Mobile.Provider.DbEntities.MobileDevice>();
            }
            if (co.MobileDeviceParameterModelToEntity)
            {
                Mapper.Register<obsario.Model.MobileDeviceParameterModel, obsario.Mobile.Provider.DbEntities.MobileDeviceParameter>();
            }
            if (co.MobileDevicePushNotificationModelToEntity)
            {
                Mapper.Register<obsario.Model.MobileDevicePushNotificationModel, obsario.Mobile.Provider.DbEntities.MobileDevicePushNotification>();
            }
            if (co.PaymentMethodModelToEntity)
            {
                Mapper.Register<obsario.Model.PaymentMethodModel, obsario.Mobile.Provider.DbEntities.PaymentMethod>();
            }
            if (co.PerDiemModelToEntity)
            {
                Mapper.Register<obsario.Model.PerDiemModel, obsario.Mobile.Provider.DbEntities.PerDiem>();
            }
            if (co.PerDiemAmountModelToEntity)
            {
                Mapper.Register<obsario.Model.PerDiemAmountModel, obsario.Mobile.Provider.DbEntities.PerDiemAmount>();
            }
            if (co.PerDiemCompanyAffectedModelToEntity)
            {
                Mapper.Register<obsario.Model.PerDiemCompanyAffectedModel, obsario.Mobile.Provider.DbEntities.PerDiemCompanyAffected>();
            }
            if (co.PerDiemPlaceModelToEntity)
            {
                Mapper.Register<obsario.Model.PerDiemPlaceModel, obsario.Mobile.Provider.DbEntities.PerDiemPlace>();
            }
            if (co.PerDiemVariableModelToEntity)
            {
                Mapper.Register<obsario.Model.PerDiemVariableModel, obsario.Mobile.Provider.DbEntities.PerDiemVariable>();
            }
            if (co.PublicDayOffModelToEntity)
            {
                Mapper.Register<obsario.Model.PublicDayOffModel, obsario.Mobile.Provider.DbEntities.PublicDayOff>();
            }
            if (co.ReceiptModelToEntity)
            {
                Mapper.Register<obsario.Model.ReceiptModel, obsario.Mobile.Provider.DbEntities.Receipt>();
            }
            if (co.ReportingDataOrSortModelToEntity)
            {
                Mapper.Register<obsario.Model.ReportingDataOrSortModel, obsario.Mobile.Provider.DbEntities.ReportingDataOrSort>();
            }
            if (co.ReportingFileModelToEntity)
            {
                Mapper.Register<obsario.Model.ReportingFileModel, obsario.Mobile.Provider.DbEntities.ReportingFile>();
            }
            if (co.RoleModelToEntity)
            {
                Mapper.Register<obsario.Model.RoleModel, obsario.Mobile.Provider.DbEntities.Role>();
            }
            if (co.SsoIdentityProviderModelToEntity)
            {
                Mapper.Register<obsario.Model.SsoIdentityProviderModel, obsario.Mobile.Provider.DbEntities.SsoIdentityProvider>();
            }
            if (co.StatusModelToEntity)
            {
                Mapper.Register<obsario.Model.StatusModel, obsario.Mobile.Provider.DbEntities.Status>();
            }
            // The six Sync pairs are reversed one by one. As in the record-to-model direction,
            // client and server pairs need separate flags.
            if (co.SyncClientDataModelToEntity)
            {
                Mapper.Register<obsario.Model.SyncClientDataModel, obsario.Mobile.Provider.DbEntities.SyncClientData>();
            }
            if (co.SyncClientPackageModelToEntity)
            {
                Mapper.Register<obsario.Model.SyncClientPackageModel, obsario.Mobile.Provider.DbEntities.SyncClientPackage>();
            }
            if (co.SyncErrorModelToEntity)
            {
                Mapper.Register<obsario.Model.SyncErrorModel, obsario.Mobile.Provider.DbEntities.SyncError>();
            }
            if (co.SyncLogModelToEntity)
            {
                Mapper.Register<obsario.Model.SyncLogModel, obsario.Mobile.Provider.DbEntities.SyncLog>();
            }
            if (co.SyncServerDataModelToEntity)
            {
                Mapper.Register<obsario.Model.SyncServerDataModel, obsario.Mobile.Provider.DbEntities.SyncServerData>();
            }
            if (co.SyncServerPackageModelToEntity)
            {
                Mapper.Register<obsario.Model.SyncServerPackageModel, obsario.Mobile.Provider.DbEntities.SyncServerPackage>();
            }
            if (co.TaxRateModelToEntity)
            {
                Mapper.Register<obsario.Model.TaxRateModel, obsario.Mobile.Provider.DbEntities.TaxRate>();
            }
            if (co.TaxTypeModelToEntity)
            {
                Mapper.Register<obsario.Model.TaxTypeModel, obsario.Mobile.Provider.DbEntities.TaxType>();
            }
            if (co.TraductionModelToEntity)
            {
                Mapper.Register<obsario.Model.TraductionModel, obsario.Mobile.Provider.DbEntities.Traduction>();
            }
            // UserModel is the source here for the User record, and OnAdditionalRegistration uses
            // the same UserModel as the source for ConnectedUser. These are two separate
            // registrations with different destinations, and only this one depends on
            // UserModelToEntity.
            if (co.UserModelToEntity)
            {
                Mapper.Register<obsario.Model.UserModel, obsario.Mobile.Provider.DbEntities.User>();
            }
            if (co.UserDayOffModelToEntity)
            {
                Mapper.Register<obsario.Model.UserDayOffModel, obsario.Mobile.Provider.DbEntities.UserDayOff>();
            }
            if (co.UserMembershipModelToEntity)
            {
                Mapper.Register<obsario.Model.UserMembershipModel, obsario.Mobile.Provider.DbEntities.UserMembership>();
            }
            if (co.UserParameterModelToEntity)
            {
                Mapper.Register<obsario.Model.UserParameterModel, obsario.Mobile.Provider.DbEntities.UserParameter>();
            }
            if (co.UserProfileModelToEntity)
            {
                Mapper.Register<obsario.Model.UserProfileModel, obsario.Mobile.Provider.DbEntities.UserProfile>();
            }
            if (co.VatFuelSpecificRuleModelToEntity)
            {
                Mapper.Register<obsario.Model.VatFuelSpecificRuleModel, obsario.Mobile.Provider.DbEntities.VatFuelSpecificRule>();
            }
            // The Vehicule pairs, from Vehicule to VehiculeType, are registered here in reverse;
            // VehiculeGrantingModelToEntity near the top of the method is checked apart from them.
            if (co.VehiculeModelToEntity)
            {
                Mapper.Register<obsario.Model.VehiculeModel, obsario.Mobile.Provider.DbEntities.Vehicule>();
            }
            if (co.VehiculeBaremKmModelToEntity)
            {
                Mapper.Register<obsario.Model.VehiculeBaremKmModel, obsario.Mobile.Provider.DbEntities.VehiculeBaremKm>();
            }
            if (co.VehiculeBaremKmValuesModelToEntity)
            {
                Mapper.Register<obsario.Model.VehiculeBaremKmValuesModel, obsario.Mobile.Provider.DbEntities.VehiculeBaremKmValues>();
            }
            if (co.VehiculeClassificationModelToEntity)
            {
                Mapper.Register<obsario.Model.VehiculeClassificationModel, obsario.Mobile.Provider.DbEntities.VehiculeClassification>();
            }
            if (co.VehiculeDocumentModelToEntity)
            {
                Mapper.Register<obsario.Model.VehiculeDocumentModel, obsario.Mobile.Provider.DbEntities.VehiculeDocument>();
            }
            if (co.VehiculeFuelModelToEntity)
            {
                Mapper.Register<obsario.Model.VehiculeFuelModel, obsario.Mobile.Provider.DbEntities.VehiculeFuel>();
            }
            if (co.VehiculeStatusModelToEntity)
            {
                Mapper.Register<obsario.Model.VehiculeStatusModel, obsario.Mobile.Provider.DbEntities.VehiculeStatus>();
            }
            if (co.VehiculeTypeModelToEntity)
            {
                Mapper.Register<obsario.Model.VehiculeTypeModel, obsario.Mobile.Provider.DbEntities.VehiculeType>();
            }
            // The View pairs get a model-to-record registration too when their flags are set; the
            // shown code treats them no differently from the other record types.
            if (co.ViewExpenseReportDisplayModelToEntity)
            {
                Mapper.Register<obsario.Model.ViewExpenseReportDisplayModel, obsario.Mobile.Provider.DbEntities.ViewExpenseReportDisplay>();
            }
            if (co.ViewExportAccAxeModelToEntity)
            {
                Mapper.Register<obsario.Model.ViewExportAccAxeModel, obsario.Mobile.Provider.DbEntities.ViewExportAccAxe>();
            }
            if (co.ViewExportAccExpenseModelToEntity)
            {
                Mapper.Register<obsario.Model.ViewExportAccExpenseModel, obsario.Mobile.Provider.DbEntities.ViewExportAccExpense>();
            }
            if (co.ViewExportAccMultiVATModelToEntity)
            {
                Mapper.Register<obsario.Model.ViewExportAccMultiVATModel, obsario.Mobile.Provider.DbEntities.ViewExportAccMultiVAT>();
            }
            if (co.ViewExportAccReportModelToEntity)
            {
                Mapper.Register<obsario.Model.ViewExportAccReportModel, obsario.Mobile.Provider.DbEntities.ViewExportAccReport>();
            }
            if (co.ViewExportAccTaxeModelToEntity)
            {
                Mapper.Register<obsario.Model.ViewExportAccTaxeModel, obsario.Mobile.Provider.DbEntities.ViewExportAccTaxe>();
            }
            if (co.ViewExportAccTaxMultiVATModelToEntity)
            {
                Mapper.Register<obsario.Model.ViewExportAccTaxMultiVATModel, obsario.Mobile.Provider.DbEntities.ViewExportAccTaxMultiVAT>();
            }
            if (co.ViewExportAccWorkflowModelToEntity)
            {
                Mapper.Register<obsario.Model.ViewExportAccWorkflowModel, obsario.Mobile.Provider.DbEntities.ViewExportAccWorkflow>();
            }
            if (co.ViewIncomeModelToEntity)
            {
                Mapper.Register<obsario.Model.ViewIncomeModel, obsario.Mobile.Provider.DbEntities.ViewIncome>();
            }
            if (co.WingmanModelToEntity)
            {
                Mapper.Register<obsario.Model.WingmanModel, obsario.Mobile.Provider.DbEntities.Wingman>();
            }
            if (co.WorkflowModelToEntity)
            {
                Mapper.Register<obsario.Model.WorkflowModel, obsario.Mobile.Provider.DbEntities.Workflow>();
            }
            if (co.WorkflowStepModelToEntity)
            {
                Mapper.Register<obsario.Model.WorkflowStepModel, obsario.Mobile.Provider.DbEntities.WorkflowStep>();
            }
            // This is the last block, and the method returns after it with no further
            // registration. A new ModelToEntity flag on the options therefore has no effect until
            // a block reading it is added here.
            if (co.WorkflowStepAxeValeurModelToEntity)
            {
                Mapper.Register<obsario.Model.WorkflowStepAxeValeurModel, obsario.Mobile.Provider.DbEntities.WorkflowStepAxeValeur>();
            }
        }

        /// <summary>
        /// Registers the one mapping that no option flag controls: UserModel to ConnectedUser.
        /// ConnectedUser lives in obsario.Provider, not in obsario.Mobile.Provider.DbEntities. This
        /// mapping is one-way only; no ConnectedUser to UserModel mapping is registered here.
        /// RegisterTask1 calls this method on every run, and it can also be called on its own.
        /// Nothing here checks whether the mapping already exists, so repeated calls register it
        /// again.
        /// </summary>
        public static void OnAdditionalRegistration()
        {
            // UserModel is also the source of the UserModel to User pair in RegisterTask2. Once
            // both are registered, a caller picks the result by the destination type it asks
            // ExpressMapper for: User or ConnectedUser.
            ExpressMapper.Mapper.Register<obsario.Model.UserModel, obsario.Provider.ConnectedUser>();
        }
    }
}
