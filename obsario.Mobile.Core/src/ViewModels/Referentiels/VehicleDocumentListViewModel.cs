/*
 * Shows the documents attached to one vehicle, which is pulled from a temporary cache, and lets
 * the user photograph and add new ones, open existing ones or remove them. Start resets the state,
 * and StartSafeAsync then loads the vehicle and calls loadVehicleDocuments. That method rebuilds
 * the item list, puts an add entry first through updateTitle, and then fetches each document image
 * in turn. Choosing the add entry leads through a type action sheet, a comment prompt, the camera,
 * an upload and a reload. The isModified flag is set by saving and dropping, and OnClosing reads
 * it to choose the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using ZendaNoFramework;
using ZendaNoFramework.Services;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Models;
using obsario.Provider;
using obsario.Services;
using obsario.Resources;
using obsario.Services.Helpers;
using obsario.Mobile.Core.Helpers;
using System.IO;
using obsario.Mobile.Core.Services;
using ZendaNoFramework.Core.Logger;


namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class VehicleDocumentListViewModel : BaseViewModel<VehicleDocumentListViewModel.NavigationParameter, VehicleDocumentListViewModel.NavigationResult>
    {
        /// <summary>
        /// CacheKey is the key StartSafeAsync uses to pull the vehicle from TempCache.
        /// </summary>
        public class NavigationParameter
        {
            public string messageId { get; set; }
            public string CacheKey { get; set; }
        }

        /// <summary>
        /// OnClosing returns this with Ok when a document was added or dropped since Prepare, and
        /// with Cancel otherwise.
        /// </summary>
        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
        }

        [InjectField] private ConnectedUser connectedUser;
        [InjectField] private IAppManager appManager;
        [InjectField] private VehicleDocumentHandler fileHandler;

        /// <summary>
        /// Start replaces the collection once; loadVehicleDocuments then clears and refills it in
        /// place, so the view keeps the same instance.
        /// </summary>
        private ObservableCollection<VehicleDocumentItem> vehicleDocuments;

        public ObservableCollection<VehicleDocumentItem> VehicleDocuments
        {
            get { return vehicleDocuments; }
            set
            {
                vehicleDocuments = value;
                RaisePropertyChanged(() => VehicleDocuments);
            }
        }

        public VehicleDocumentListViewModel()
        {
            ShouldAlwaysRaiseInpcOnUserInterfaceThread();
        }

        public override void Prepare()
        {
            // Resetting the flag here means the close result reflects only this visit.
            isModified = false;
        }

        public override void Start()
        {
            vehicle = null;
            // The collection must exist before loadVehicleDocuments runs, because that method
            // returns early when it is null.
            VehicleDocuments = new ObservableCollection<VehicleDocumentItem>();
            base.Start();
            // The translated text is kept as a template; updateTitle replaces its {{count}}
            // placeholder each time the list changes.
            title = appManager.Translate("VEHICLE_DOCUMENT_COUNT");
        }

        protected override void StartSafeAsync()
        {
            // The pulled vehicle model is the one that save and drop edit directly.
            vehicle = TempCache.Pull<VehiculeModel>(Param.CacheKey);
            loadVehicleDocuments();
        }

        private VehiculeModel vehicle;
        private string title = string.Empty;
        public Func<PictureMode, Task<bool>> GetPermissionFunc { get; set; }

        /// <summary>
        /// Errors anywhere in the rebuild are logged, and the list keeps whatever items were added
        /// before the failure.
        /// </summary>
        private async Task loadVehicleDocuments()
        {
            try
            {
                if (VehicleDocuments == null) return;

                VehicleDocuments.Clear();

                // Creating an empty list here lets saveNewVehicleDocumentAsync append to it
                // without its own null check.
                if (vehicle.VehiculeDocuments == null) vehicle.VehiculeDocuments = new List<VehiculeDocumentModel>();

                // Null entries are skipped; an entry with a null Document has no upload date and
                // sorts after the dated ones.
                foreach (var vd in vehicle.VehiculeDocuments
                                              .Where(r => r != null)
                                              .OrderByDescending(r => r.Document?.UploadDate))
                {
                    // The format is looked up again for each document; First throws when no format
                    // matches the user's DateFormatID, and the outer catch then logs it.
                    var df = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);

                    // For a document of Type "Other" with comment "front", the type key becomes
                    // VEHICLE_DOCUMENT_TYPE_OTHER and {{comment}} becomes " - front"; an empty
                    // comment removes the placeholder.
                    var item = new VehicleDocumentItem
                    {
                        VehicleDocument = vd,
                        Image = null,
                        Loading = true,
                        Error = false,
                        Title = appManager.Translate("VEHICLE_DOCUMENT_COMMENT_INFO").Replace("{{date}}", vd.Document?.UploadDate.ToString(df.Format))
                                                                                     .Replace("{{type}}", appManager.Translate("VEHICLE_DOCUMENT_TYPE_" + vd.Type.ToUpper()))
                                                                                     .Replace("{{comment}}", string.IsNullOrEmpty(vd.Comment) ? string.Empty : $" - {vd.Comment}")
                    };

                    VehicleDocuments.Add(item);
                }

                // This runs after the loop, so the add entry is inserted at index 0 ahead of the
                // documents and is left out of the count.
                updateTitle();

                InvokeOnMainThread(() => { RaisePropertyChanged(() => Title); });

                // Each Task.Run is awaited before the next item starts, so images download one
                // after another in list order.
                foreach (var item in VehicleDocuments)
                {
                    // The add entry and entries without a Document have nothing to fetch, so they
                    // keep Loading true and no image.
                    if (item.AddAction || item.VehicleDocument?.Document == null) continue;


                    await Task.Run(async () =>
                    {
                        try
                        {
                            var data = await fileHandler.GetAsync(item.VehicleDocument.Document, true);

                            if (data != null)
                            {
                                //update view
                                InvokeOnMainThread(() => { item.Image = data; });
                            }
                        }
                        catch (Exception e)
                        {
                            // A failed fetch flags the item, and the finally block clears Loading
                            // whether the fetch worked or not.
                            item.Error = true;
                        }
                        finally
                        {
                            item.Loading = false;
                        }

                        //update view
                        InvokeOnMainThread(() =>
                        {
                            // The item's properties raise no notifications of their own, so this
                            // single call is what makes the view show the image, error and loading
                            // changes.
                            item.RaiseAllPropertiesChanged();
                        });
                    });
                }


            }
            catch (Exception e)
            {
                RemoteLogging.Error(e, $"[HIDDEN] load VehicleDocuments : {e.GetType()} - {e.Message}");
                tracer.Error(e);
            }
        }

        /// <summary>
        /// With three documents, the collection holds four items after the add entry is ensured,
        /// and {{count}} becomes "3".
        /// </summary>
        private void updateTitle()
        {
            if (VehicleDocuments == null)
            {
                Title = title.Replace("{{count}}", "0");
                return;
            }

            // The check keeps exactly one add entry, even though updateTitle runs after every load
            // and every drop.
            if (VehicleDocuments.FirstOrDefault(r => r.AddAction) == null) 
                VehicleDocuments.Insert(0, new VehicleDocumentItem { AddAction = true, Error = false }); 

            Title = title.Replace("{{count}}", VehicleDocuments.Count(r => !r.AddAction).ToString());
        }

        /// <summary>
        /// Each instance is either the add entry, with AddAction true and no VehicleDocument, or a
        /// wrapper around one vehicle document.
        /// </summary>
        public class VehicleDocumentItem : obsarioModel
        {
            public bool AddAction { get; set; }
            public byte[] Image { get; set; }
            public VehiculeDocumentModel VehicleDocument { get; set; }
            public bool Loading { get; set; }
            public bool Error { get; set; }
            public string Title { get; set; }
        }

        private void addVehicleDocument(string type, string comment)
        {
            tracer.Debug("take picture from  VehicleDocumentListView");

            // The callback saves the captured file and disposes it only after the save has
            // finished; GetPermissionFunc is passed through to the picture handler.
            DC.Resolve<PictureHandler>().TakeNewPicture(PictureContext.Vehicle, (documentFile) => 
            { 
                RunOnView(async () => 
                { 
                    await saveNewVehicleDocumentAsync(documentFile, type, comment);
                    documentFile.Dispose();
                });
            }, GetPermissionFunc);

        }

        private void addVehicleDocumentComment(string type)
        {
            UserDialogs.Instance.Prompt(new PromptConfig
            {
                Title = appManager.Translate("VEHICLE_DOCUMENT_CHOICE_TITLE"),
                Message = appManager.Translate("VEHICLE_DOCUMENT_COMMENT"),
                InputType = InputType.Default,
                IsCancellable = true,
                OkText = appManager.Translate("OK"),
                CancelText =appManager.Translate("CANCEL"),
                OnAction = new Action<PromptResult>((r) =>
                {
                    // On cancel the flow ends; on OK the entered text, which may be empty, goes on
                    // as the comment.
                    if (r.Ok)
                    {
                        InvokeOnMainThread(() =>
                        {
                            addVehicleDocument(type, r.Value);
                        }, true);
                    }
                })
            });
        }
     
        /// <summary>
        /// Each read of this property builds a new command object.
        /// </summary>
        public virtual ICommand ItemSelected => new MvxCommand<VehicleDocumentItem>(item => showActions(item));

        private void showActions(VehicleDocumentItem item)
        {
            if (item.AddAction)
            {
                // Each type's translation key is built from its upper-cased name, and the Type
                // string is what gets stored on the new document model.
                var getLang = new List<dynamic>() {
                    new {TradCode = $"VEHICLE_DOCUMENT_TYPE_{"DriversLicense".ToUpper()}" ,Type="DriversLicense"},
                    new {TradCode = $"VEHICLE_DOCUMENT_TYPE_{"InsuranceCertificate".ToUpper()}" ,Type="InsuranceCertificate"},
                    new {TradCode = $"VEHICLE_DOCUMENT_TYPE_{"VehicleRegistrationDocument".ToUpper()}" ,Type="VehicleRegistrationDocument"},
                    new {TradCode = $"VEHICLE_DOCUMENT_TYPE_{"OdometerReading".ToUpper()}" ,Type="OdometerReading"},
                    new {TradCode = $"VEHICLE_DOCUMENT_TYPE_{"Other".ToUpper()}" ,Type="Other"}
                };


                UserDialogs.Instance.ActionSheet(new ActionSheetConfig()
                {
                    Title = appManager.Translate("VEHICLE_DOCUMENT_TYPE"),
                    Options = getLang.Select(a => new ActionSheetOption(appManager.Translate(a.TradCode),
                                                                        new Action(() => addVehicleDocumentComment(a.Type)))).ToList(),
                    Destructive = new ActionSheetOption(appManager.Translate("CANCEL"), null)
                });

                return;
            }

            // Document items get a sheet whose two callbacks drop the item or open it in the
            // viewer.
            var config = VehicleDocumentHandler.CreateSizeOptionsConfig(DC, item.VehicleDocument.Document.Type, () => dropVehicleDocument(item), () => view(item));
            UserDialogs.Instance.ActionSheet(config);
        }

        private async Task saveNewVehicleDocumentAsync(DocumentFile documentFile, string vehicleDocumentType, string comment)
        {
            try
            {
                var docManager = DC.Resolve<IDocumentManager>();

                // A capture without a file returns here, so the reload below is skipped and
                // isModified stays as it was.
                if (documentFile.File == null)
                    return;

                // The flag is set before the upload, so it stays set even if the upload throws.
                isModified = true;

                var uploaded = await docManager.AddVehicleDocumentAsync(documentFile.File, documentFile.Type, vehicle.CompanyID, "", null, documentFile.Source);
         
                // The new model links the uploaded document's ID and the vehicle's ID and carries
                // the chosen type and comment; it is only appended in memory here.
                vehicle.VehiculeDocuments.Add(new VehiculeDocumentModel()
                {
                    Document = uploaded, Document_ID = uploaded.ID, VehiculeID = vehicle.ID, Comment = comment, Type = vehicleDocumentType
                });
            }
            catch (Exception e)
            {
                RemoteLogging.Error(e, $"load VehicleDocuments : {e.GetType()} - {e.Message}");
                tracer.Error(e);
            }

            // The reload runs after both success and a caught failure, and it rebuilds the items
            // from vehicle.VehiculeDocuments.
            await InvokeOnMainThreadAsync(() => { loadVehicleDocuments(); });
        }

        private void dropVehicleDocument(VehicleDocumentItem item)
        {
            isModified = true;
            // Removing the entry from both the vehicle model and the shown list avoids a reload,
            // and updateTitle then lowers the count.
            vehicle.VehiculeDocuments.Remove(item.VehicleDocument);
            VehicleDocuments.Remove(item);
            updateTitle();
        }

        private void view(VehicleDocumentItem item)
        {
            #region View Document
            var param = DC.Resolve<VehicleDocumentHandler>().GetDocumentView(item.VehicleDocument.Document);
            // A null parameter means the handler gave no view for this document, so no viewer is
            // opened.
            if (param != null)
                ShowViewModelForResult<VehicleDocumentViewerViewModel, VehicleDocumentViewerViewModel.NavigationParameter, VehicleDocumentViewerViewModel.NavigationResult>(param, null);
            #endregion
        }
        private bool isModified;

        public override bool OnClosing()
        {
            // The result is reported from here, so the caller learns whether the vehicle's
            // document list was changed.
            ReturnResult(new NavigationResult() { Result = isModified ? ViewModelResult.Ok : ViewModelResult.Cancel });
            return false;
        }
    }
}
