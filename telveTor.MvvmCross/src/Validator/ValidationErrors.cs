/*
 * Snapshot list of failed rules handed to a view model's errors property.
 */
using System.Collections.Generic;

namespace telveTor.MvvmCross.Validator
{
    internal class ValidationErrors : List<IValidationRule>, IValidationErrors
    {
        public ValidationErrors(IEnumerable<IValidationRule> collection) : base(collection)
        {
        }
    }
}
