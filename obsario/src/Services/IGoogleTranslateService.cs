/*
 * Declares asynchronous translation, either of a whole document stream into a MemoryStream or of a
 * list of strings; sourceCulture is optional in both calls.
 */
namespace obsario.Services
{
	using System.Collections.Generic;
	using System.IO;
	using System.Threading.Tasks;

	public interface IGoogleTranslateService
	{
		Task<MemoryStream> TranslateDocument(Stream inFile, string targetLanguage, string sourceCulture = "");
		Task<List<string>> Translate(List<string> stringsToTranslate, string targetCulture, string sourceCulture = "");
	}
}
