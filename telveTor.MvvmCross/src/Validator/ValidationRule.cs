/*
 * Base rule: a message plus a pass/fail check on one value.
 */
namespace telveTor.MvvmCross.Validator
{
    public abstract class ValidationRule : IValidationRule
    {
        public abstract string Message { get; }

        public abstract bool Validate(object value);
    }
}
