/*
 * Result of creating an issued card: the new card ID on success, or an error message on failure.
 */
namespace obsario.Model.Models;

public class IssuedCardCreationResult
{
    /// <summary>
    /// Private, so Success and Failure are the only ways to build a result.
    /// </summary>
    private IssuedCardCreationResult()
    {
            
    }
    public int IssuedCardId { get; private set; }
    public bool IsSuccess { get; private set; } 
    public string Error { get; private set; }

    public static IssuedCardCreationResult Success(int id)
    {
        return new IssuedCardCreationResult()
        {
            IsSuccess = true,
            IssuedCardId = id
        };
    }

    /// <summary>
    /// IssuedCardId stays 0 on failure.
    /// </summary>
    public static IssuedCardCreationResult Failure(string message)
    {
        return new IssuedCardCreationResult()
        {
            IsSuccess = false,
            Error = message
        };
    }
}
