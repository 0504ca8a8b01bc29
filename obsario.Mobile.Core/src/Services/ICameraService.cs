/*
 * Platform hook with one parameterless call that sets the camera mode.
 */
namespace obsario.Mobile.Core.Services
{
	public interface ICameraService
	{
		void SetCameraMode();
	}
}
