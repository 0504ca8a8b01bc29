namespace obsario.Model;

/// <summary>
/// The user parameters: each key is the parameter's name, and each default is what GetParameter
/// returns while the user has stored no value. The yes/no parameters hold "true" or "false".
/// </summary>
public static class UserParameters
{
    /// <summary>
    /// Camera screen used to take receipts: Legacy, Cropping or Camera2.
    /// </summary>
    public static readonly UserParameterDesc CameraMode = new UserParameterDesc(nameof(CameraMode), "Camera2");
    /// <summary>
    /// Which vehicles the user may create: All, OnlyPersonal, OnlyCompany or No.
    /// </summary>
    public static readonly UserParameterDesc CanCreateVehicle = new UserParameterDesc(nameof(CanCreateVehicle), "All");
    /// <summary>
    /// First character separates the CSV export columns.
    /// </summary>
    public static readonly UserParameterDesc CsvDelimiter = new UserParameterDesc(nameof(CsvDelimiter), ";");
    public static readonly UserParameterDesc DefaultPaymentMethod = new UserParameterDesc(nameof(DefaultPaymentMethod), null);
    /// <summary>
    /// UniqueID of the user's default vehicle; unset until chosen.
    /// </summary>
    public static readonly UserParameterDesc DefaultVehicleID = new UserParameterDesc(nameof(DefaultVehicleID), null);
    public static readonly UserParameterDesc EmailWhenAdvancePaymentResquestIsCreated = new UserParameterDesc(nameof(EmailWhenAdvancePaymentResquestIsCreated), "true");
    public static readonly UserParameterDesc EmailWhenExpenseIsModified = new UserParameterDesc(nameof(EmailWhenExpenseIsModified), "true");
    public static readonly UserParameterDesc EmailWhenExpenseOwnerAnswersConversation = new UserParameterDesc(nameof(EmailWhenExpenseOwnerAnswersConversation), "true");
    public static readonly UserParameterDesc EmailWhenNeedToAccountODM = new UserParameterDesc(nameof(EmailWhenNeedToAccountODM), "true");
    public static readonly UserParameterDesc EmailWhenNeedToApproveODM = new UserParameterDesc(nameof(EmailWhenNeedToApproveODM), "true");
    public static readonly UserParameterDesc EmailWhenNeedToApproveVehicle = new UserParameterDesc(nameof(EmailWhenNeedToApproveVehicle), "true");
    public static readonly UserParameterDesc EmailWhenNeedToVerifyODM = new UserParameterDesc(nameof(EmailWhenNeedToVerifyODM), "true");
    public static readonly UserParameterDesc IsBusinessReportStatusHintShown = new UserParameterDesc(nameof(IsBusinessReportStatusHintShown), "false");
    public static readonly UserParameterDesc MobileWhenExpenseIsModified = new UserParameterDesc(nameof(MobileWhenExpenseIsModified), "true");
    public static readonly UserParameterDesc MobileWhenExpenseOwnerAnswersConversation = new UserParameterDesc(nameof(MobileWhenExpenseOwnerAnswersConversation), "true");
    public static readonly UserParameterDesc MobileWhenManagerRejects = new UserParameterDesc(nameof(MobileWhenManagerRejects), "true");
    public static readonly UserParameterDesc MobileWhenNDFPayed = new UserParameterDesc(nameof(MobileWhenNDFPayed), "true");
    public static readonly UserParameterDesc MobileWhenNeedToApproveNDF = new UserParameterDesc(nameof(MobileWhenNeedToApproveNDF), "true");
    public static readonly UserParameterDesc MobileWhenNeedToApproveODM = new UserParameterDesc(nameof(MobileWhenNeedToApproveODM), "true");
    /// <summary>
    /// The text "null" means the user has made no choice.
    /// </summary>
    public static readonly UserParameterDesc OcrAutoDetectCategories = new UserParameterDesc(nameof(OcrAutoDetectCategories), "null");
    /// <summary>
    /// Free text printed under the user's name in the report PDF.
    /// </summary>
    public static readonly UserParameterDesc Reference = new UserParameterDesc(nameof(Reference), "");
    public static readonly UserParameterDesc ShowAccountingAccount = new UserParameterDesc(nameof(ShowAccountingAccount), "false");
    public static readonly UserParameterDesc ShowAxes = new UserParameterDesc(nameof(ShowAxes), "false");
    public static readonly UserParameterDesc ShowComments = new UserParameterDesc(nameof(ShowComments), "true");
    public static readonly UserParameterDesc ShowProofs = new UserParameterDesc(nameof(ShowProofs), "true");
    public static readonly UserParameterDesc ShowSynthesisCategories = new UserParameterDesc(nameof(ShowSynthesisCategories), "true");
    public static readonly UserParameterDesc ShowSynthesisPaymentMethods = new UserParameterDesc(nameof(ShowSynthesisPaymentMethods), "true");
    public static readonly UserParameterDesc ShowSynthesisVats = new UserParameterDesc(nameof(ShowSynthesisVats), "true");
    public static readonly UserParameterDesc ShowSynthesisVehicles = new UserParameterDesc(nameof(ShowSynthesisVehicles), "true");
    public static readonly UserParameterDesc ShowValidation = new UserParameterDesc(nameof(ShowValidation), "true");
    public static readonly UserParameterDesc SmallReportNumberInPDF = new UserParameterDesc(nameof(SmallReportNumberInPDF), "false");
    /// <summary>
    /// Report PDF subtitle: None, Automatic, or whole calendar months otherwise.
    /// </summary>
    public static readonly UserParameterDesc Subtitle = new UserParameterDesc(nameof(Subtitle), "Automatic");
    public static readonly UserParameterDesc UseLegacyCamera = new UserParameterDesc(nameof(UseLegacyCamera), "false");
    /// <summary>
    /// Label of the accountant's signature box; the default is a translation code.
    /// </summary>
    public static readonly UserParameterDesc ValidationAccountant = new UserParameterDesc(nameof(ValidationAccountant), "PDF_VALIDATION_ACCOUNTANT");
    /// <summary>
    /// Label of the employee's signature box; the default is a translation code.
    /// </summary>
    public static readonly UserParameterDesc ValidationEmployee = new UserParameterDesc(nameof(ValidationEmployee), "PDF_VALIDATION_EMPLOYEE");
    /// <summary>
    /// Label of the manager's signature box; the default is a translation code.
    /// </summary>
    public static readonly UserParameterDesc ValidationManager = new UserParameterDesc(nameof(ValidationManager), "PDF_VALIDATION_MANAGER");
}
