/*
 * Finds a document's bytes on the device or by downloading them, and decides how a document is
 * shown. PDFs go to an external reader through the share service, and other documents are handed
 * to a viewer through TempCache. GetAsync checks the document's own file first and a "Temp/" copy
 * second, and downloads only when both are missing. GetDocumentView calls GetAsync before sharing
 * a PDF. CreateSizeOptionsConfig is static and builds the action sheet offered for a document.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework;
using obsario.Manager;
using obsario.Model;
using obsario.Services;
using obsario.Mobile.Core.Services;
using System.Collections.Generic;
using static obsario.Mobile.Core.ViewModels.Referentiels.VehicleDocumentViewerViewModel;

namespace obsario.Mobile.Core.Helpers
{
    internal class VehicleDocumentHandler : IDCObject
    {
        /// <summary>
        /// Neither field is assigned in this class; both are filled through the InjectField
        /// attribute.
        /// </summary>
        [InjectField] private IFileSystemService fs;
        [InjectField] private IImageService imageService;

        public IDCContainer DC
        {
            get;

            set;
        }

        public async Task<byte[]> GetAsync(DocumentModel document, bool thumbnail = true)
        {
            // The suffix is ".pdf" only for type "Pdf". For document ID 42 the temp file is
            // "Temp/42.pdf" for a PDF and "Temp/42" otherwise, and the same suffix is passed to
            // the download.
            var documentType = document.Type == "Pdf" ? ".pdf" : "";
            if (!fs.FileExists(document.Filename) && !fs.FileExists("Temp/" + document.ID + documentType))
            {
                // After the download both locations are checked again, so a download that leaves
                // no file falls through to the no-image asset.
                await DC.Resolve<SyncMobileHelper>().DownloadReceipt(document.ID, documentType);
            }

            string path = string.Empty;
            // The document's own file wins over the temp copy when both exist.
            if (fs.FileExists(document.Filename))
            {
                path = document.Filename;
            }
            else if (fs.FileExists("Temp/" + document.ID + documentType))
            {
                path = "Temp/" + document.ID + documentType;
            }
            if (!string.IsNullOrEmpty(path))
            {
                if (thumbnail)
                {
                    // The thumbnail loader takes the native path, while the full read takes the
                    // path relative to the file system service.
                    return imageService.LoadThumbnail(fs.NativePath(path), 300);
                }
                else
                {
                    return fs.Read(path);
                }
            }

            // Reached only when no file exists even after the download attempt.
            return DC.Resolve<IAssetLoaderService>().LoadNoImage();
        }


        /// <summary>
        /// View comes first and appears only when onView is given, with its icon chosen by the
        /// "Dark" theme. Delete is always added. Cancel is set as the Destructive entry rather than
        /// as an option.
        /// </summary>
        internal static Acr.UserDialogs.ActionSheetConfig CreateSizeOptionsConfig(IDCContainer dc, string documentType, Action onDelete, Action onView = null)
        {
            var appManager = dc.Resolve<IAppManager>();
            var options = new List<ActionSheetOption>();

            if (onView != null)
            {
                options.Add(new ActionSheetOption(appManager.Translate("VIEW_IMAGE"), onView, AppSettings.Theme == "Dark" ? "ic_search_white.png" : "ic_search.png"));
            }
            options.Add(new ActionSheetOption(appManager.Translate("DELETE"), onDelete, "ic_delete.png"));

            return new ActionSheetConfig
            {
                Destructive = new ActionSheetOption(appManager.Translate("CANCEL")),
                Title = appManager.Translate("VEHICLE_DOCUMENT_INFO_TITLE"),
                Options = options
            };
        }

        public NavigationParameter GetDocumentView(DocumentModel doc)
        {
            if (doc.Type == "Pdf")
            {
                var nativePath = doc.Filename;

                // The temp copy is used only when it already exists; the share path is checked
                // again once GetAsync has downloaded into Temp.
                if (!fs.FileExists(doc.Filename) && fs.FileExists("Temp/" + doc.ID + ".pdf"))
                {
                    nativePath = "Temp/" + doc.ID + ".pdf";
                }

                if (!DC.Resolve<telveTor.MvvmCross.MvxPlugins.Capability.ICapability>().PdfReaderAvailable(fs.NativePath(nativePath)))
                {
                    // When no reader is available the user is alerted and nothing is downloaded or
                    // shared.
                    Acr.UserDialogs.UserDialogs.Instance.Alert(CoreHelper.MobileStrings("UNAVAILABLE_PDF_READER"));
                    return null;
                }
                // The bytes GetAsync returns are not used. GetDocumentView returns null before the
                // share runs, so a PDF never yields a navigation parameter.
                GetAsync(doc, false).ContinueWith(t =>
                {
                    var sharePath = !fs.FileExists(doc.Filename) && fs.FileExists("Temp/" + doc.ID + ".pdf") ? "Temp/" + doc.ID + ".pdf" : nativePath;
                    var sharePDFSuccess = DC.Resolve<IShareService>().SharePDF(sharePath);
                    if (!sharePDFSuccess)
                    {
                        Acr.UserDialogs.UserDialogs.Instance.Alert(CoreHelper.MobileStrings("FAILED_TO_OPEN_PDF"));
                    }
                });
                return null;
            }

            // TempCache.Push prefixes the key with the caller's file name, giving
            // "VehicleDocumentHandler_<guid>". The parameter carries only the bare GUID, which
            // TempCache.Pull finds by suffix. A fresh GUID keeps Dictionary.Add from throwing on a
            // duplicate key.
            var cacheKey = Guid.NewGuid().ToString();
            TempCache.Push(cacheKey, doc);
            return new NavigationParameter()
            {
                CacheKey = cacheKey
            };
        }
    }
}
