/*
 * Declares a single Trace call that takes nullable account and user IDs, a document ID, a LogPhase
 * and a message.
 */
namespace obsario.Services
{
	public interface IProbatingTracer
	{
		void Trace(int? accountID, int? userID, string documentID, LogPhase phase, string message);
	}
}
