using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Acr.UserDialogs;
using MvvmCross.Plugins.PictureChooser;
using obsario.common.Helpers;
using obsario.common.SmartScan;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Models;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Provider;
using obsario.Resources;
using obsario.Services;
using telveTor.MvvmCross.MvxPlugins.Analytics;
using telveTor.Pdf.Pcl;
using Newtonsoft.Json;
using TinyMessenger;

namespace obsario.Mobile.Core.Helpers
{
    /// <summary>
    /// End-to-end OCR flow that automates receipt reading, category selection, and ready-to-use expense data.
    /// </summary>
    public class OcrAssistant
    {
        private readonly In2fContext context;
        private readonly ConnectedUser connectedUser;
        private readonly ISmartScanService smartScanService;
        private readonly IDocumentManager documentManager;
        private readonly IDocumentProvider documentProvider;
        private readonly ICategoryManager categoryManager;
        private readonly IAnalyticsService analyticsService;
        private readonly IMvxPictureChooserTask pictureChooser;
        private readonly INavigationService navigationService;
        private readonly ReceiptHandler receiptHandler;
        private readonly IFileSystemService fileSystem;
        private readonly ITinyMessengerHub messengerHub;
        private readonly IImageService imageService;
        private readonly ICameraService cameraService;

        /// <summary>
        /// Initializes a new instance of the <see cref="OcrAssistant"/> class.
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="connectedUser">The connected user service.</param>
        /// <param name="smartScanService">The smart scan service used for OCR processing.</param>
        /// <param name="documentManager">The document manager for handling documents.</param>
        /// <param name="documentProvider">The document provider for managing document files.</param>
        /// <param name="categoryManager">The category manager for expense categories.</param>
        /// <param name="analyticsService">The analytics service for tracking events.</param>
        /// <param name="pictureChooser">The picture chooser task for camera access.</param>
        /// <param name="receiptHandler">The receipt handler for OCR operations.</param>
        /// <param name="fileSystem">The file system service for file operations.</param>
        /// <param name="messengerHub">The message hub for inter-component communication.</param>
        /// <param name="imageService">The image service for resizing pictures.</param>
        /// <param name="cameraService">The camera service for capturing images.</param>
        public OcrAssistant(
            In2fContext context,
            ConnectedUser connectedUser,
            ISmartScanService smartScanService,
            IDocumentManager documentManager,
            IDocumentProvider documentProvider,
            ICategoryManager categoryManager,
            IAnalyticsService analyticsService,
            IMvxPictureChooserTask pictureChooser,
            ReceiptHandler receiptHandler,
            IFileSystemService fileSystem,
            ITinyMessengerHub messengerHub,
            IImageService imageService,
            ICameraService cameraService)
        {
            this.context = context;
            this.connectedUser = connectedUser;
            this.smartScanService = smartScanService;
            this.documentManager = documentManager;
            this.documentProvider = documentProvider;
            this.categoryManager = categoryManager;
            this.analyticsService = analyticsService;
            this.pictureChooser = pictureChooser;
            this.navigationService = MvvmCross.Mvx.IoCProvider.Resolve<INavigationService>();
            this.receiptHandler = receiptHandler;
            this.fileSystem = fileSystem;
            this.messengerHub = messengerHub;
            this.imageService = imageService;
            this.cameraService = cameraService;
        }

        /// <summary>
        /// Entry point for camera capture: cleans leftovers and prefetches categories, then runs
        /// either a single shot or a multi-page capture merged into one PDF. An empty result means
        /// the expense continues without a preset category.
        /// </summary>
        public async Task<OcrAssistantResult> RunAsync(int expenseReportTypeId, bool multiUpload = false)
        {
            prepareRun(expenseReportTypeId);

            // manage pictures upload
            if (multiUpload)
            {
                return await manageMultiPictureUploadAsync(expenseReportTypeId);
            }

            return await manageMonoPictureUploadAsync(expenseReportTypeId);
        }

        /// <summary>
        /// Entry point for a file shared into the app. Only a ".pdf" extension (any letter case)
        /// marks the content as a PDF; every other extension is sent as an image.
        /// </summary>
        public async Task<OcrAssistantResult> RunAsync(int expenseReportTypeID, string file)
        {
            prepareRun(expenseReportTypeID);

            // Read file
            var content = fileSystem.Read(file, true);

            // Prepare documentFile
            var type = file.ToLower().EndsWith(".pdf") ? "Pdf" : "Image";
            var documentFile = new DocumentFile(
                content.ToMemoryStream(),
                type: type,
                source: "MobileShare",
                fileName: file);

            return await analyzeReceiptAsync(documentFile, expenseReportTypeID);
        }

        #region Picture management

        private async Task<OcrAssistantResult> manageMonoPictureUploadAsync(int expenseReportTypeId)
        {
            // take receipt picture
            var snapshot = await takeReceiptPictureAsync();
            if (snapshot == null)
            {
                return OcrAssistantResult.Empty(); // continue expense without predefined category
            }

            // prepare documentFile
            var documentFile = new DocumentFile(
                snapshot,
                type: "Image",
                source: "Camera",
                fileName: string.Empty);

            return await analyzeReceiptAsync(documentFile, expenseReportTypeId);
        }

        private async Task<OcrAssistantResult> manageMultiPictureUploadAsync(int expenseReportTypeId)
        {
            var multiPicturePdfGenerated = new PdfFlowDocument();

            try
            {
                // take first receipt picture
                var snapshot = await takeReceiptPictureAsync();
                if (snapshot == null)
                {
                    return OcrAssistantResult.Empty();
                }

                // add picture as page of the new pdf
                multiPicturePdfGenerated.AddPictureAsNewPage(resizePicture(snapshot));

                // continue take receipt picture until user choose "finish" option
                string confirmationChoice;
                do
                {
                    // The action sheet returns the text of the chosen button, so the comparisons
                    // below depend on the same localized strings used to build it. Any answer
                    // other than ADD_PAGE or CANCEL, such as FINISH, ends the loop.
                    confirmationChoice = await _ShowMultiPictureContinueConfirmationAsync();
                    if (confirmationChoice == MobileStrings.ADD_PAGE)
                    {
                        snapshot = await takeReceiptPictureAsync();
                        // A cancelled extra shot adds no page, but the loop still asks again. The
                        // pages already captured stay in the document.
                        if (snapshot != null)
                        {
                            multiPicturePdfGenerated.AddPictureAsNewPage(resizePicture(snapshot));
                        }
                    }
                    else if (confirmationChoice == obsario.Resources.obsarioApp.CANCEL)
                    {
                        // Cancelling drops every captured page, and the finally block still
                        // disposes the PDF.
                        return OcrAssistantResult.Empty(); // continue expense without predefined category
                    }
                }
                while (confirmationChoice == MobileStrings.ADD_PAGE);

                // prepare documentFile
                var documentFile = new DocumentFile(
                    multiPicturePdfGenerated.ToMemoryStream(),
                    type: "Pdf",
                    source: "Camera",
                    fileName: string.Empty);

                return await analyzeReceiptAsync(documentFile, expenseReportTypeId);
            }
            finally
            {
                // Disposal runs on every exit path: a cancelled first shot, a cancelled dialog, a
                // successful analysis or an exception.
                multiPicturePdfGenerated?.Dispose();
            }
        }

        /// <summary>
        /// Shrinks each page to the receipt size and quality before it is added to the PDF. The
        /// stream is rewound so the PDF reads it from the start rather than from its end position.
        /// </summary>
        private MemoryStream resizePicture(Stream firstPicture)
        {
            var snapshot = imageService.Resize(
                firstPicture,
                string.Empty,
                this.documentManager.ReceiptPictureSize,
                this.documentManager.ReceiptPictureQuality,
                out var _,
                out var _);

            if (snapshot.CanSeek)
            {
                snapshot.Seek(0, SeekOrigin.Begin);
            }

            return snapshot;
        }

        private static async Task<string> _ShowMultiPictureContinueConfirmationAsync()
        {
            return await UserDialogs.Instance.ActionSheetAsync(
                obsario.Resources.obsarioApp.RECEIPT,
                obsario.Resources.obsarioApp.CANCEL,
                null, null,
                new[] { MobileStrings.ADD_PAGE, obsario.Resources.obsarioApp.FINISH });
        }
        #endregion

        /// <summary>
        /// These steps run before every analysis, whichever entry point is used.
        /// </summary>
        private void prepareRun(int expenseReportTypeID)
        {
            // Pre-clean files unlinked to db and removed reports
            documentProvider.CleanUnusedDocumentsFromFileSystem();

            // Clear any previous OCR state to avoid duplicate processing
            CoreHelper.ClearOcrTask();

            // Prefetch categories asynchronously to optimize OCR category matching
            prefetchCategories(expenseReportTypeID);
        }

        /// <summary>
        /// Bridges the callback-based picture chooser to a Task. A cancelled capture completes with
        /// null rather than faulting, and callers treat null as "no picture".
        /// </summary>
        private Task<MemoryStream> takeReceiptPictureAsync()
        {
            // Configure camera for receipt capture
            cameraService.SetCameraMode();

            // Use larger image size for better OCR accuracy
            var maxSize = Math.Max(smartScanService.OcrPictureSize, documentManager.ReceiptPictureSize);
            var task = new TaskCompletionSource<MemoryStream>();

            pictureChooser.TakePicture(
                maxSize,
                100,
                s =>
                {
                    // A non-MemoryStream result is copied so that callers always get a
                    // MemoryStream. The copy is rewound to its start.
                    var ms = s as MemoryStream;
                    if (ms == null)
                    {
                        ms = new MemoryStream();
                        s.CopyTo(ms);
                        ms.Position = 0;
                    }

                    task.TrySetResult(ms);
                },
                () =>
                {
                    // TrySetResult is used so that a second callback call cannot throw on an
                    // already completed task.
                    task.TrySetResult(null);
                });

            return task.Task;
        }

        /// <summary>
        /// Pre loads categories asynchronously to optimize performance and reduce UI blocking.
        /// </summary>
        private void prefetchCategories(int expenseReportTypeID)
        {
            // This task won't block the application
            Task.Run(() =>
            {
                return categoryManager.GetCategories(expenseReportTypeID, 0);
            });
        }

        /// <summary>
        /// Sends the document to OCR, then resolves a category. Exactly one match is applied
        /// automatically; zero or several matches open the chooser, where several become
        /// suggestions.
        /// </summary>
        private async Task<OcrAssistantResult> analyzeReceiptAsync(DocumentFile documentFile, int expenseReportTypeID)
        {
            // The progress dialog only shows automatically on Android. On other platforms it is
            // created but not shown.
            var pDlg = UserDialogs.Instance.Progress(new ProgressDialogConfig
            {
                AutoShow = context.Platform == obsarioPlatform.Android,
                IsDeterministic = false,
                Title = String.Empty
            });

            TinyMessageSubscriptionToken tokenCategoryChooser = null;

            try
            {
                await receiptHandler.PerformOcr(documentFile, expenseReportTypeID, false);

                //matched category ids
                var matchedCategoryIDs = new List<int>();

                // Does we have a suggestion from OCR engine ?
                if (connectedUser.IsOcrAutoDetectCategoriesEnabled)
                {
                    // Closed before navigating to the waiting screen so the two do not overlap.
                    // Disposing it again later has to be tolerated, because the subscription and
                    // the finally block do the same.
                    pDlg?.Dispose();

                    var ocrResult = await waitForOcrResultAsync();
                    // A null OCR result or null categories lead to no matches, and so to the
                    // chooser.
                    matchedCategoryIDs.AddRange(deduceCategoriesFromTypes(expenseReportTypeID, ocrResult?.ExpenseCategories));
                }

                if (matchedCategoryIDs.Count == 1)
                {
                    // auto set expense category
                    return OcrAssistantResult.WithCategory(matchedCategoryIDs.First());
                }
                else
                {
                    // resubscribe
                    tokenCategoryChooser = messengerHub.Subscribe<CategoryChooserViewModel.CategoryChooserMessage>(async message =>
                    {
                        if (context.Platform == obsarioPlatform.Android)
                        {
                            await Task.Delay(500);
                        }

                        pDlg?.Dispose();
                    });

                    // We have no or several suggestions
                    var categoryChosen = await chooseCategoryAsync(expenseReportTypeID, matchedCategoryIDs);
                    // A null result, or any result other than Ok, counts as a user cancellation
                    // and is reported to analytics.
                    if (categoryChosen?.Result == ViewModelResult.Ok)
                    {
                        // ok with category choice
                        return OcrAssistantResult.WithCategory(categoryChosen.CategoryID);
                    }

                    analyticsService.SendEvent("OCR", new Dictionary<string, string>()
                    {
                        { "action", "canceled_by_user" }
                    });

                    return OcrAssistantResult.Empty(); // continue expense without predefined category
                }
            }
            finally
            {
                // The subscription only exists on the chooser path. It must be removed so that
                // later chooser messages do not dispose a dialog that no longer belongs to this
                // run.
                if (tokenCategoryChooser != null)
                {
                    messengerHub.Unsubscribe(tokenCategoryChooser);
                }

                pDlg?.Dispose();
            }
        }

        /// <summary>
        /// Deduces expense category IDs based on provided category types.
        /// </summary>
        private List<int> deduceCategoriesFromTypes(int expenseReportTypeID, List<string> categoryTypes)
        {
            if (categoryTypes == null || !categoryTypes.Any())
            {
                return new List<int>();
            }

            var activateCategories = categoryManager
                .GetCategories(expenseReportTypeID, 0)
                .Where(c => c.Activated)
                .ToList();

            var matchedCategoryIDs = new List<int>();

            foreach (var ocrExpenseCategory in categoryTypes)
            {
                var categoryIDs = activateCategories
                    .Where(c => ocrExpenseCategory == c.Type)
                    .Select(c => c.ID)
                    .ToList();

                if (categoryIDs.Any())
                {
                    matchedCategoryIDs.AddRange(categoryIDs);
                }
                else
                {
                    // retry for some categories
                    // try another activate category because for OCR engine "Phone" is like "Internet" or vice versa
                    categoryIDs = activateCategories
                        .Where(c => c.Type == ocrCategoryToExpenseCategory(ocrExpenseCategory))
                        .Select(c => c.ID)
                        .ToList();

                    if (categoryIDs.Any())
                    {
                        matchedCategoryIDs.AddRange(categoryIDs);
                    }
                }
            }

            return matchedCategoryIDs
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Aliases for types the OCR engine confuses. Internet and Phone map to each other, as do
        /// Toll and Parking, while Taxi, Plane and Train all map to "Tc". Unknown names come back
        /// unchanged, so their retry repeats the exact match and finds nothing.
        /// </summary>
        private string ocrCategoryToExpenseCategory(string ocrExpenseCategory)
        {
            if (ocrExpenseCategory == "Internet")
            {
                return "Phone";
            }

            if (ocrExpenseCategory == "Phone")
            {
                return "Internet";
            }

            if (ocrExpenseCategory == "Toll")
            {
                return "Parking";
            }

            if (ocrExpenseCategory == "Parking")
            {
                return "Toll";
            }

            if (ocrExpenseCategory == "Taxi" || ocrExpenseCategory == "Plane" || ocrExpenseCategory == "Train")
            {
                return "Tc";
            }

            return ocrExpenseCategory;
        }

        /// <summary>
        /// Waits for OCR result from smart scan service.
        /// </summary>
        private async Task<SmartScanResult> waitForOcrResultAsync()
        {
            // Completes when the waiting page returns its result. Awaiting the navigation alone
            // would not wait for the OCR outcome.
            var tcs = new TaskCompletionSource<OcrWaitingViewModel.NavigationResult>();

            await navigationService.NavigateAsync<OcrWaitingViewModel, OcrWaitingViewModel.NavigationParameter, OcrWaitingViewModel.NavigationResult>(
                new OcrWaitingViewModel.NavigationParameter(),
                result =>
                {
                    tcs.TrySetResult(result);
                });

            var navigationResult = await tcs.Task;
            return navigationResult.OcrResult;
        }

        /// <summary>
        /// Show category chooser as modal.
        /// </summary>
        private Task<CategoryChooserViewModel.NavigationResult> chooseCategoryAsync(int expenseReportTypeID, List<int> categoryIDsFilter)
        {
            var navigationParameter = new CategoryChooserViewModel.NavigationParameter
            {
                ReportTypeID = expenseReportTypeID,
                ExcludedCategoryTypes = JsonConvert.SerializeObject(new List<string>
                    {
                        "PerDiem",
                    }),
                SuggestedCategoryIDs = categoryIDsFilter
            };

            var tcs = new TaskCompletionSource<CategoryChooserViewModel.NavigationResult>();

            // OCR engine is not sure, ask user to choose a category
            navigationService.NavigateAsync<CategoryChooserViewModel, CategoryChooserViewModel.NavigationParameter, CategoryChooserViewModel.NavigationResult>(
                navigationParameter,
                result =>
                {
                    tcs.TrySetResult(result);
                });

            return tcs.Task;
        }
    }

    /// <summary>
    /// Packs OCR assistant outputs so callers can unpack results at each step.
    /// </summary>
    public class OcrAssistantResult
    {
        public static OcrAssistantResult Empty()
        {
            return new OcrAssistantResult();
        }

        public static OcrAssistantResult WithCategory(int categoryID)
        {
            return new OcrAssistantResult { ExpenseCategoryID = categoryID };
        }

        /// <summary>
        /// Null means no category was chosen or deduced.
        /// </summary>
        public int? ExpenseCategoryID { get; set; }
    }
}
