/*
 * Declares a single yes-or-no check for whether an update is needed.
 */
namespace obsario.Mobile.Core.Services
{
    public interface IVersionCheckerService
    {
        bool IsUpdateNeeded();
    }
}
