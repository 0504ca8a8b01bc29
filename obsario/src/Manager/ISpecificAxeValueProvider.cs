/*
 * Declares a single method that turns a SpecificAxeValueData into a string value.
 */
namespace obsario.Manager
{
    public interface ISpecificAxeValueProvider
    {
        string ExtractValue(SpecificAxeValueData data);
    }
}
