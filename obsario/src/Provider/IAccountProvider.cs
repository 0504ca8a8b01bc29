using obsario.Model;

namespace obsario.Provider;

/// <summary>
/// Provider for account metadata.
/// </summary>
public interface IAccountProvider
{
    /// <summary>
    /// Gets an account from its unique identifier.
    /// </summary>
    /// <param name="id">The account unique identifier.</param>
    /// <returns>An instance of Account.</returns>
    AccountModel Get(int id);
}
