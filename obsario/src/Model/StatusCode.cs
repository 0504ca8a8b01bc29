namespace obsario.Model
{
    /// <summary>
    /// Workflow status of a report, mission order or invoice, stored as an int in the Status.Code
    /// column. Values rise with the workflow, so ordering comparisons hold: a draft is 10 and
    /// every submitted status is above 10. The code base spells one status several ways across
    /// its generations; each spelling is an alias of that status' value.
    /// </summary>
    public enum StatusCode
    {
        None = 0,

        // Sent back to the owner: editable again, below a draft.
        Rejected = 5,
        Refused = Rejected,
        TemporaryRejected = 6,
        ApprovalRefused = 7,
        FullyRejected = 8,

        // Draft: being written by its owner.
        Draft = 10,
        DRAFT = Draft,
        Open = Draft,
        InProgress = Draft,
        InCreation = Draft,
        InProcess = Draft,
        Editing = Draft,
        Saisie = Draft,
        Saved = Draft,
        EncoursRapport = Draft,
        WAIT = Draft,
        NotValidatedYet = Draft,
        NotComplete = Draft,
        ToBeCompleted = Draft,
        AwaitingSubmission = Draft,
        // A recalled or rejected report goes back to it.
        TravelCreated = Draft,
        // The advance assignment screen's Waiting: a report still open to its owner's changes.
        Waiting = Draft,

        // Submitted.
        Submitted = 15,
        SUBMITTED = Submitted,
        ToBeProcessed = 16,
        SupplierValidationRequired = 17,

        // Waiting for a manager's approval.
        WAITING = 20,
        Waiting_v1 = WAITING,
        WaitingApproval = WAITING,
        waitingApproval = WAITING,
        WaitingForApproval = WAITING,
        WaitingApprobation = WAITING,
        ForApproval = WAITING,
        ToBeApproved = WAITING,

        // Approved by the manager.
        Approved = 25,
        NDFv6_Validée_chef = Approved,

        // Waiting for verification.
        ForChecking = 30,
        WaitingVerification = ForChecking,
        WaitingValidation = ForChecking,
        ToBeVerified = ForChecking,
        Checked = 35,

        // Waiting for accounting.
        ForAccounting = 40,
        WaitingBilan = ForAccounting,
        ToBeAccounted = ForAccounting,
        waitingFullAccounting = ForAccounting,
        InDispute = 45,
        OutOfDispute = 46,

        // Accounted.
        Validated = 50,
        Accounted = Validated,
        EXECUTED = Validated,

        // Sent for payment.
        ToBePaid = 60,
        PaymentProcessing = ToBePaid,
        Transferred = ToBePaid,
        BillToClient = 65,

        // Paid.
        Paid = 70,
        Payed = Paid,
        INVOICED = Paid,

        // Closed.
        Locked = 80,
        CLOSED = Locked,
    }
}
