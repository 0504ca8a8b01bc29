/*
 * Shows an action sheet of document sources and delivers the chosen image or PDF to the caller as
 * a DocumentFile through onDone. Each source first awaits an optional permission check for its
 * PictureMode; with no check function, permission counts as granted. The camera and gallery paths
 * clean unused stored documents and clear earlier OCR state before opening the picker, and they
 * open it on the main thread. A denied permission or a cancelled picker ends without calling
 * onDone. DC must be set before use, because every service is resolved from it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Acr.UserDialogs;
using ZendaNoFramework;
using ZendaNoFramework.Presentation;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Plugins.PictureChooser;

using obsario.common.Helpers;
using obsario.common.SmartScan;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Docscan;
using obsario.Model.Models;
using obsario.Provider;
using obsario.Mobile.Core.Services;
using Newtonsoft.Json;

namespace obsario.Mobile.Core.Helpers
{
    internal class PictureHandler : IDCObject
    {
        /// <summary>
        /// Only the gallery picker uses this cap. The camera instead uses the larger of the OCR and
        /// receipt picture sizes. Both paths use DocQuality.
        /// </summary>
        private const int DocMaxSize = 1600;
        private const int DocQuality = 100;

        public IDCContainer DC { get; set; }

        /// <summary>
        /// pictureContext sets the sheet title and decides whether a PDF-from-device option is
        /// added. Receipt and Vehicle get three options, Avatar gets two, and any other value gets
        /// two options with an empty title.
        /// </summary>
        public void TakeNewPicture(PictureContext pictureContext, Action<DocumentFile> onDone, Func<PictureMode, Task<bool>> GetPermissionFunc = null)
        {
            var appManager = DC.Resolve<IAppManager>();

            var options = new[] {
                new ActionSheetOption(
                    CoreHelper.MobileStrings("RECEIPT_FROM_GALLERY"), // Picture from gallery
                    () => takeNewPicture(onDone, GetPermissionFunc, PictureMode.Gallery)
                    ),
                new ActionSheetOption(
                    CoreHelper.MobileStrings("RECEIPT_FROM_CAMERA"), // Picture from camera
                    () => takeNewPicture(onDone, GetPermissionFunc, PictureMode.Camera)
                    )
            };

            // The options are copied into a list so the context-specific file option can be
            // appended in the switch below.
            var optionsList = options.ToList();

            var title = string.Empty;

            switch (pictureContext)
            {
                case PictureContext.Receipt:
                    {
                        title = appManager.Translate("RECEIPT");
                        optionsList.Add(new ActionSheetOption(
                        CoreHelper.MobileStrings("RECEIPT_FROM_DEVICE"), // File from device
                        () => takeFileFromDeviceAsync(PictureMode.PDF, onDone, GetPermissionFunc))
                    );
                    }
                    break;

                case PictureContext.Vehicle:
                    {
                        title = appManager.Translate("VEHICLE_DOCUMENTS");
                        optionsList.Add(new ActionSheetOption(
                        CoreHelper.MobileStrings("RECEIPT_FROM_DEVICE"), // File from device
                        () => takeFileFromDeviceAsync(PictureMode.PDF, onDone, GetPermissionFunc))
                    );
                    }
                    break;

                case PictureContext.Avatar:
                    title = appManager.Translate("CHANGE_PERSONAL_PICTURE");
                    break;
            }


            var config = new ActionSheetConfig()
            {
                Options = optionsList,
                Title = title
            };

            // The cancel entry has no action, so picking it only closes the sheet and onDone is
            // never called.
            config.Destructive = new ActionSheetOption(appManager.Translate("CANCEL"));

            UserDialogs.Instance.ActionSheet(config);
        }

        /// <summary>
        /// onDone is invoked only when a file was picked and its stream is non-null and non-empty.
        /// Every other outcome returns quietly or shows an alert.
        /// </summary>
        private async Task takeFileFromDeviceAsync(PictureMode mode, Action<DocumentFile> onDone = null, Func<PictureMode, Task<bool>> GetPermissionFunc = null)
        {
            // When GetPermissionFunc is null, a task that yields true stands in for the check, so
            // the picker opens without asking.
            if (await (GetPermissionFunc?.Invoke(mode) ?? Task.Run(() => true)))
            {
                var fileSelected = await Microsoft.Maui.Storage.FilePicker.PickAsync(new Microsoft.Maui.Storage.PickOptions
                {
                    FileTypes = Microsoft.Maui.Storage.FilePickerFileType.Pdf,
                    PickerTitle = CoreHelper.MobileStrings("RECEIPT_FROM_DEVICE")
                });

                if (fileSelected == null)
                {
                    return;
                }

                var fileStream = await fileSelected.OpenReadAsync();

                // A null or zero-length stream shows an alert and skips onDone, so no empty
                // document reaches the caller.
                if (fileStream == null || fileStream.Length == 0)
                {
                    UserDialogs.Instance.Alert(CoreHelper.MobileStrings("INVALID_FILE"));
                    return;
                }

                if (fileStream.CanSeek)
                {
                    fileStream.Seek(0, System.IO.SeekOrigin.Begin);
                }

                // The picker's stream is disposed once it has been copied. The MemoryStream handed
                // to onDone is not disposed here, so the callback owns it.
                await using (fileStream)
                {
                    MemoryStream ms = new MemoryStream();
                    await fileStream.CopyToAsync(ms);
                    var file = new DocumentFile(ms, "Pdf", "Gallery");
                    onDone?.Invoke(file);
                }
            }
        }

        /// <summary>
        /// The permission continuation may run off the UI thread, which is why the picker launch is
        /// sent to the main thread dispatcher below.
        /// </summary>
        private void takeNewPicture(Action<DocumentFile> onDone, Func<PictureMode, Task<bool>> GetPermissionFunc, PictureMode pictureMode)
        {
            (GetPermissionFunc?.Invoke(pictureMode) ?? Task.Run(() => true))
                .ContinueWith((t) =>
                {
                    if (!t.Result)
                    {
                        return;
                    }

                    Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>().ExecuteOnMainThreadAsync(() =>
                    {
                        // Only Gallery and Camera are handled here. Any other mode does nothing,
                        // because the PDF path goes through takeFileFromDeviceAsync instead.
                        switch (pictureMode)
                        {
                            case PictureMode.Gallery:
                                takePictureFromGallery(onDone);
                                break;

                            case PictureMode.Camera:
                                takePictureFromCamera(onDone);
                                break;
                        }
                    });
                });
        }

        private void takePictureFromCamera(Action<DocumentFile> onDone = null)
        {
            // Camera mode is set before the availability check, so it is set even when the method
            // then alerts and returns.
            DC.Resolve<ICameraService>().SetCameraMode();

            if (!DC.Resolve<telveTor.MvvmCross.MvxPlugins.Capability.ICapability>().CameraAvailable())
            {
                UserDialogs.Instance.Alert(CoreHelper.MobileStrings("NO_CAMERA_AVAILABLE"));
                return;
            }

            try
            {
                DC.Resolve<IDocumentProvider>().CleanUnusedDocumentsFromFileSystem();

                CoreHelper.ClearOcrTask();

                // The larger of the two sizes wins. For example, an OCR size of 1200 and a receipt
                // size of 2000 give a maxSize of 2000.
                var maxSize = DC.Resolve<ISmartScanService>().OcrPictureSize;
                var narrowMaxSize = DC.Resolve<IDocumentManager>().ReceiptPictureSize;
                if (maxSize < narrowMaxSize)
                {
                    maxSize = narrowMaxSize;
                }

                DC.Resolve<IMvxPictureChooserTask>().TakePicture(
                        maxSize,
                        DocQuality,
                        async stream =>
                        {
                            // The stream is rewound first. A stream that is not a MemoryStream is
                            // copied into one, and the source is disposed after the copy.
                            stream.Seek(0, System.IO.SeekOrigin.Begin);

                            var ms = stream as MemoryStream;
                            if (ms == null)
                            {
                                await using (stream)
                                {
                                    ms = new MemoryStream();
                                    await stream.CopyToAsync(ms);
                                }
                            }

                            var file = new DocumentFile(ms, "Image", "Camera");

                            onDone?.Invoke(file);
                        },
                        () =>
                        {
                            // cancel callback
                        });

            }
            catch (Exception ex)
            {
                // Exceptions raised synchronously while resolving services or calling TakePicture
                // are passed to HandleException with true.
                CoreHelper.HandleException(ex, true);
            }
        }

        private void takePictureFromGallery(Action<DocumentFile> onDone = null)
        {
            try
            {
                DC.Resolve<IDocumentProvider>().CleanUnusedDocumentsFromFileSystem();

                CoreHelper.ClearOcrTask();

                // file name retrieved from the picker
                DC.Resolve<IMvxPictureChooserTask>().ChoosePictureFromLibrary(
                        DocMaxSize,
                        DocQuality,
                        (stream, name, originalFileStream) =>
                        {
                            stream.Seek(0, System.IO.SeekOrigin.Begin);
                            // Both the resized picture and the original-file stream are cast to
                            // MemoryStream. The name from the picker and the original stream are
                            // kept alongside the resized picture.
                            var file = new DocumentFile((MemoryStream)stream, "Image", "Gallery", name, (MemoryStream) originalFileStream);

                            onDone?.Invoke(file);
                        },
                        () =>
                        {
                            // cancel callback
                        });
            }
            catch (Exception ex)
            {
                CoreHelper.HandleException(ex, true);
            }
        }
    }
}
