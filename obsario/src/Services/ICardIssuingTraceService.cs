namespace obsario.Services
{
	/// <summary>
	/// Interface for the card issuing trace service.
	/// </summary>
	public interface ICardIssuingTraceService : ITraceService
	{
		/// <summary>
		/// Returns an instance of <see cref="ICardIssuingTraceService"/> for the specified trace name.
		/// </summary>
		/// <param name="traceName">The name of the trace.</param>
		/// <returns>A <see cref="ICardIssuingTraceService"/> instance for the specified trace name.</returns>
		ICardIssuingTraceService For(string traceName);
	}
}
