/*
 * Satisfies IGoogleTranslateService with an empty constructor and two members that throw
 * NotImplementedException instead of returning a task.
 */
using obsario.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Services
{
    public class DummyGoogleTranslateService : IGoogleTranslateService
    {
        public DummyGoogleTranslateService()
        {

        }

        /// <summary>
        /// The method is not async, so the exception is raised at the call itself, not when a
        /// returned Task is awaited.
        /// </summary>
        public Task<List<string>> Translate(List<string> stringsToTranslate, string targetCulture, string sourceCulture = "")
        {
            throw new NotImplementedException();
        }

        public Task<MemoryStream> TranslateDocument(Stream inFile, string targetLanguage, string sourceCulture = "")
        {
            throw new NotImplementedException();
        }
    }
}
