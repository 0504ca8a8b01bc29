/*
 * Enums naming a picture's source and what the picture documents.
 */
using obsario.Mobile.Core.ViewModels;

namespace obsario.Mobile.Core.Helpers
{
	public enum PictureMode
	{
		Gallery, Camera, PDF
	}

	public enum PictureContext
	{
		Receipt, Vehicle, Avatar
	}
}
