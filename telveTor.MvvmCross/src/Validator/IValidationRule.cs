/*
 * A single check on a value, with an optional message.
 */
namespace telveTor.MvvmCross.Validator;

public interface IValidationRule
{
    string? Message { get; }

    bool Validate(object? value);
}
