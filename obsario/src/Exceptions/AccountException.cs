/*
 * Carries account-related failures as an obsarioException, with optional details about a
 * domain-name exclusion and a database name. No constructor fills those three properties, so a
 * thrower sets them after construction. Each constructor passes its arguments unchanged to the
 * matching base constructor.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Exceptions
{
    [SkipTypeScriptGeneration]
    public class AccountException : obsarioException
    {
        /// <summary>
        /// AccountID for the account's domain name that is requested to be excluded
        /// </summary>
        public int? DomainNameExclusionAccountID { get; set; }
        public string ExcludedDomainName { get; set; }
        public string DbName { get; set; }

        public AccountException() : base() { }
        public AccountException(string message) : base(message) { }
        public AccountException(string message, System.Exception inner) : base(message, inner) { }

        public AccountException(obsarioErrorCode errorCode) : base(errorCode) { }
        public AccountException(obsarioErrorCode errorCode, string tradCode) : base(errorCode, tradCode) { }
        public AccountException(obsarioErrorCode errorCode, string tradCode, Dictionary<string, string> replacementValues) : base(errorCode, tradCode, replacementValues) { }
    }
}
