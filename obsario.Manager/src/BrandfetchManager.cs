/*
 * Finds a supplier's logo through the brand provider and stores it as a document for that
 * supplier. A search runs on the website when one is given, otherwise on the name. A single hit is
 * applied right away; otherwise the candidates are returned so that one can later be applied by
 * brand ID. Each brand's logo is downloaded once, kept as a shared external document recorded
 * against the brand ID, and copied into a supplier logo document each time it is used. A missing
 * logo or a failed download gives null rather than an exception.
 */
using obsario.Services;
using obsario.Model.Provider;
using obsario.Model;
using obsario.Model.Manager;
using obsario.Model.Models.Invoices;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace obsario.Manager
{
    /// <summary>
    /// Brandfetch manager class
    /// </summary>
    public class BrandfetchManager : BaseManager, IBrandfetchManager
    {
        /// <summary>
        /// Brandfetch provider
        /// </summary>
        private readonly IBrandfetchProvider brandfetchProvider;

        private readonly IDocumentManager documentManager;

        private readonly IFileSystemService fileSystem;

        private readonly ITraceService tracer;

        private readonly IFileSystemService fileSystemService;

        /// <summary>
        /// Brandfetch manager class constructor
        /// </summary>
        /// <param name="brandfetchProvider"></param>
        public BrandfetchManager(
            IBrandfetchProvider brandfetchProvider,
            IDocumentManager documentManager,
            IFileSystemService fileSystem,
            ITraceService tracer,
            IFileSystemService fileSystemService)
        {
            this.brandfetchProvider = brandfetchProvider;
            this.documentManager = documentManager;
            this.fileSystem = fileSystem;
            this.tracer = tracer;
            this.fileSystemService = fileSystemService;
        }

        /// <summary>
        /// Procesesur du search combiné logo
        /// </summary>
        /// <param name="supplierID">ID du supplier</param>
        /// <param name="supplierWebsite">Site du supplier</param>
        /// <param name="supplierName">Nom du supplier</param>
        /// <returns>le search logo response</returns>
        public async Task<BrandfetchAllLogoResponse> ProcessSupplierLogosAsync(int supplierID, string supplierWebsite = null, string supplierName = null)
        {
            // Starts empty, so with neither a website nor a name no search runs and an empty list
            // with no document is returned.
            List<BrandfetchSearchResult> logos = new List<BrandfetchSearchResult>();
            DocumentModel document = null;

            if (!string.IsNullOrEmpty(supplierWebsite))
            {
                logos = await this.brandfetchProvider.BrandSearchAsync(supplierWebsite);
            }
            else if (!string.IsNullOrEmpty(supplierName))
            {
                logos = await this.brandfetchProvider.BrandSearchAsync(supplierName);
            }

            // Exactly one match is applied at once and the list is then cleared, so the response
            // holds either the saved document or the candidates, never both. Zero or several
            // matches leave the document null.
            if (logos.Count == 1)
            {
                var logo = logos[0];
                document = await this.setSupplierLogoByBrandIDAndSaveItAsync(supplierID, logo.BrandId);
                logos.Clear();
            }

            return new BrandfetchAllLogoResponse()
            {
                logos = logos,
                document = document
            };
        }

        /// <summary>
        /// Set le logo d'un supplier par le brandID
        /// </summary>
        /// <param name="supplierID"></param>
        /// <param name="brandID"></param>
        /// <returns>le modele de doc</returns>
        public async Task<DocumentModel> SetSupplierLogoByBrandIDAsync(int supplierID, string brandID)
        {
            return await this.setSupplierLogoByBrandIDAndSaveItAsync(supplierID, brandID);
        }

        /// <summary>
        /// Set le logo d'un supplier par le brandID et sauvegarde en fs
        /// </summary>
        /// <param name="supplierID"></param>
        /// <param name="brandID"></param>
        /// <returns>le modele de doc</returns>
        private async Task<DocumentModel> setSupplierLogoByBrandIDAndSaveItAsync(int supplierID, string brandID)
        {
            // An existing record for the brand means its logo was stored before and can be copied
            // without downloading it again.
            var externalSupplierLogo = this.brandfetchProvider.GetExternalSupplierLogoByBrandID(brandID);

            if (externalSupplierLogo == null)
            {
                var logo = await this.brandfetchProvider.GetLogoByBrandIDAsync(brandID);
                if (logo == null)
                {
                    return null;
                }

                using (var stream = await this.downloadImageAsStreamAsync(logo.Src))
                {
                    if (stream == null)
                    {
                        return null;
                    }

                    // The downloaded image first becomes the shared logo for the brand, and that
                    // document's ID is recorded against the brand ID. The image is then saved as
                    // this supplier's logo with its format prefixed by a dot; for example, png
                    // gives ".png".
                    var addExternalSupplierLogo = this.documentManager.AddExternalSupplierLogo(stream, brandID, logo.Format);
                    this.brandfetchProvider.AddExternalSupplierLogo(brandID, addExternalSupplierLogo.ID);

                    return this.documentManager.AddSupplierLogo("." + logo.Format, stream, supplierID, brandID);
                }
            }

            var document = this.documentManager.Get(externalSupplierLogo.DocumentID);
            // The recorded document no longer exists, so the brand record is removed and the
            // method calls itself to download again. If the removal reports failure, null is
            // returned, which stops the retry.
            if (document == null)
            {
                if (!this.brandfetchProvider.RemoveExternalSupplierLogoByBrandID(brandID))
                {
                    return null;
                }

                return await this.setSupplierLogoByBrandIDAndSaveItAsync(supplierID, brandID);
            }

            // Path.GetExtension keeps the leading dot, which matches the extension form used in
            // the download branch.
            var path = this.fileSystem.NativePath(document.Filename, false);
            var extensionWithDot = Path.GetExtension(document.Filename);

            // A stored document whose file is missing on disk yields null, without a new download.
            if (!this.fileSystemService.FileExists(path, false))
            {
                return null;
            }

            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return this.documentManager.AddSupplierLogo(extensionWithDot, fs, supplierID, brandID);
            }
        }

        /// <summary>
        /// DOwnload image
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private async Task<Stream> downloadImageAsStreamAsync(string url)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    // Sends a browser-like User-Agent header with the request.
                    httpClient.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (Windows NT; Win64; x64) AppleWebKit (KHTML, like Gecko) Chrome Safari");

                    HttpResponseMessage response = await httpClient.GetAsync(url);

                    // A non-success status is traced and gives null, as does any exception caught
                    // below.
                    if (!response.IsSuccessStatusCode)
                    {
                        tracer.Error($"Erreur durant le telechargement du logo Brandfetch: {response}");
                        return null;
                    }

                    // The body is copied into memory and rewound to position 0, so the caller can
                    // read it from the start after the HTTP client has been disposed.
                    MemoryStream memoryStream = new MemoryStream();
                    await (await response.Content.ReadAsStreamAsync()).CopyToAsync(memoryStream);
                    memoryStream.Position = 0;

                    return memoryStream;
                }
            }
            catch (System.Exception ex)
            {
                tracer.Error($"Erreur durant le telechargement du logo Brandfetch: {ex}");
            }

            return null;
        }
    }
}
