/*
 * Holds the error codes and exception types used for card issuing and balance accounts. The two
 * constant classes only name string codes for balance account creation and finalization failures.
 * Each of the four exceptions passes an error category and a code string to the obsarioException
 * constructor.
 */
using obsario.Exceptions;
using System.Collections.Generic;

namespace obsario.Model.Exceptions.CardIssuing
{
    /// <summary>
    /// The class has only constants and no instance members, so its values are read through the
    /// type name.
    /// </summary>
    public sealed class BalanceAccountCreationError
    {
        public const string BalanceAccountAlreadyExists = "BALANCE_ACCOUNT_ALREADY_DEFINED";
        public const string NotOnboardableCompany = "BALANCE_ACCOUNT_COMPANY_NOT_ONBOARDABLE";
    }

    /// <summary>
    /// External service failures get four separate codes, and invalid data has one code of its own.
    /// </summary>
    public sealed class BalanceAccountFinalizationError
    {
        public const string NotValidData = "BALANCE_ACCOUNT_FINALIZATION_DATA_ERROR";
        public const string ExternalServiceOrganizationError = "BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_ORGANIZATION_ERROR";
        public const string ExternalServiceToSError = "BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_TOS_ERROR";
        public const string ExternalServiceIndividualError = "BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_INDIVIDUAL_ERROR";
        public const string ExternalServiceIndustryError = "BALANCE_ACCOUNT_FINALIZATION_EXTERNALSERVICE_INDUSTRY_ERROR";
    }

    /// <summary>
    /// Takes no arguments. Both the ValidationError category and the code are fixed, and the next
    /// exception works the same way.
    /// </summary>
    public sealed class BalanceAccountForCreationIsNullException : obsarioException
    {
        public BalanceAccountForCreationIsNullException() : base(obsarioErrorCode.ValidationError, "BALANCE_ACCOUNT_IS_NULL")
        { }
    }

    public sealed class BalanceAccountForCreationIsInvalidException : obsarioException
    {
        public BalanceAccountForCreationIsInvalidException() : base(obsarioErrorCode.ValidationError, "BALANCE_ACCOUNT_IS_NOT_VALID")
        { }
    }

    /// <summary>
    /// The caller supplies the code. The dictionary defaults to null and goes to the base
    /// constructor unchanged, and the category is always Unknown.
    /// </summary>
    public sealed class IssuedCardForCreationException : obsarioException
    {
        public IssuedCardForCreationException(string tradCode, Dictionary<string, string> dictionary = null) : base(obsarioErrorCode.Unknown, tradCode, dictionary)
        { }
    }

    public sealed class IssuedCardException : obsarioException
    {
        public IssuedCardException(string tradCode, Dictionary<string, string> dictionary = null) : base(obsarioErrorCode.Unknown, tradCode, dictionary)
        { }
    }
}
