/*
 * Switches view securing on or off through one boolean flag.
 */
namespace obsario.Mobile.Core.Services
{
	public interface ISecureViewService
	{
		void Apply(bool secured);
	}
}
