/*
 * Describes a user parameter by key and default value, optionally naming another key whose default
 * it inherits.
 */
using obsario.Attributes;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class UserParameterDesc
{
    public string Key { get; set; }
    public string DefaultValue { get; set; }
    public string InheritDefaultValueFrom { get; set; }

    /// <summary>
    /// Chains to the three-argument constructor with a null inheritance key. Both constructors are
    /// internal, so only code in the same assembly can create instances.
    /// </summary>
    internal UserParameterDesc(string key, string defaultValue) : this(key, defaultValue, null)
    { }

    internal UserParameterDesc(string key, string defaultValue, string inheritDefaultValueFrom)
    {
        Key = key;
        DefaultValue = defaultValue;
        InheritDefaultValueFrom = inheritDefaultValueFrom;
    }
}
