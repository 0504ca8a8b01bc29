namespace obsario.Model
{
    public enum AppModules
    {
        InternalMail,
        Invoices,
    }

    /// <summary>
    /// Outcome of a status change asked of a balance account.
    /// </summary>
    public enum IssuedCardBalanceAccountUpdateResult
    {
        Success,
        HasBeenUpdated,
        NoChange,
        NotFound,
        AlreadyActive,
        AlreadyInactive,
        AlreadyPending,
        AlreadyWaitingFinalization,
        AlreadyClosed,
        InvalidStatusForProcess,
        NewDeadLineBeforeLastOne,
    }

    /// <summary>
    /// Who or what changed a card or balance account.
    /// </summary>
    public enum IssuedCardEventOriginType
    {
        Admin,
        CardHolder,
        WEBHOOK,
        ScheduerWebhook,
        WEBWINAPP_ADMIN,
        WEBWINAPP_USER,
        CLIENT_AREA,
        ADMIN_CLIENT_AREA,
    }

    public enum IssuedCardExportType
    {
        OldType,
        Camt053,
        Cfonb120,
        CFONB120 = Cfonb120,
    }

    public enum IssuedCardReportType
    {
        OldFormatBalanceAccountReport,
        CFONB120BalanceAccounntReport,
    }

    public enum IssuedCardExportReportStatus
    {
        None,
    }

    public enum InvoiceSource
    {
        Uipath,
    }

    /// <summary>
    /// How a workflow step's axe values select the reports it applies to.
    /// </summary>
    public enum AxeValuesConditionBehavior
    {
        Inclusive,
        AllExpenseReportAxeValue,
        AtLeastOneExpenseReportAxeValue,
    }

    public enum AutomaticAccountingResourceType
    {
        Advances,
    }

    public enum AccountingDocumentType
    {
    }

    public enum PeriodType
    {
    }

    public enum AllocationType
    {
    }

    public enum MealType
    {
        BreakFast,
        Lunch,
        Dinner,
    }

    public enum AxeCategTypeSpecific
    {
        AxeCatSpeVehicule,
        AxeCatSpeFuelVehicule,
        AxeCatSpeRoadVehicule,
    }

    public enum TypeAxe
    {
        Dropdown,
    }
}
