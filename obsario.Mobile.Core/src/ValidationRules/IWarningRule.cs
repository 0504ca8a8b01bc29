namespace obsario.Mobile.Core.ValidationRules
{
    /// <summary>
    /// Marks a validation rule whose failure is shown as a warning and does not block saving.
    /// </summary>
    public interface IWarningRule
    {
    }
}
