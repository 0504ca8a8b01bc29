/*
 * Makes a LocalizableResourceProvider over the ErrorMessages strings by passing that type to the
 * base constructor.
 */
using drasaVik.Resources.Localizable;
using System.Resources;

namespace obsario.Resources
{
	public class ErrorMessagesResource : LocalizableResourceProvider
	{
		public ErrorMessagesResource()
			: base(typeof(ErrorMessages))
		{
		}
	}
}
