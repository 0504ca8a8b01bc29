/*
 * Outcome of a card update. Success sets IsSuccess and the card id, while Failure clears IsSuccess
 * and stores the message. The private constructor means only these two factories create instances.
 */
namespace obsario.Model
{
  public class IssuedCardUpdateResult
  {
    private IssuedCardUpdateResult()
    { }

    public static IssuedCardUpdateResult Success(int id)
    {
      return new IssuedCardUpdateResult
      {
        IsSuccess = true,
        IssuedCardId = id
      };
    }

    /// <summary>
    /// A failure leaves IssuedCardId at 0 and a success leaves Error null.
    /// </summary>
    public static IssuedCardUpdateResult Failure(string message)
    {
      return new IssuedCardUpdateResult
      {
        IsSuccess = false,
        Error = message
      };
    }

    public int IssuedCardId { get; set; }

    public bool IsSuccess { get; set; }

    public string Error { get; set; }
  }
}
