/*
 * Declares one string-to-string operation named EncryptString; what it returns, including for null
 * input, depends on the implementation.
 */
namespace obsario.SharedConfiguration;

public interface IStringHelperService
{
    string EncryptString(string code);
}
