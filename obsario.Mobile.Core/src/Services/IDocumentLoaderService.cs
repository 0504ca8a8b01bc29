/*
 * The PDF stream reaches callers only through the callback, apart from the bool return value.
 */
using System;
using System.IO;

namespace obsario.Mobile.Core.Services
{
	public interface IDocumentLoaderService
	{
		bool LoadPDF(Action<Stream> fileAvailable);
	}
}
