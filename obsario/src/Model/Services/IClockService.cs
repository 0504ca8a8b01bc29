namespace obsario.Model.Services;

/// <summary>
/// Clock access, kept behind an interface so callers can substitute a fixed time.
/// </summary>
public interface IClockService
{
    /// <summary>
    /// Returns the current UTC time directly from the server clock, not from the database.
    /// </summary>
    System.DateTime GetUtcNow(System.DateTimeKind kind = System.DateTimeKind.Unspecified);

    /// <summary>
    /// Returns the current date and time directly from the server clock, not from the database.
    /// </summary>
    System.DateTime GetNow();

    /// <summary>
    /// Returns the current date directly from the server clock, not from the database.
    /// </summary>
    System.DateTime GetToday();

    /// <summary>
    /// Convert a message timestamp to CET
    /// </summary>
    System.DateTime ToCet(System.DateTime messageTimestamp);
}
