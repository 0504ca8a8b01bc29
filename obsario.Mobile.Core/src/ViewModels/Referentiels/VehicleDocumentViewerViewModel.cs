/*
 * Shows a vehicle document's image: the document handed over through the temporary cache is loaded
 * as bytes by ReceiptHandler and exposed as Image for the view to bind. Prepare clears Image, then
 * StartSafeAsync fills it when loading finishes, or shows an alert on failure.
 */
using Acr.UserDialogs;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    using Acr.UserDialogs;
    using ZendaNoFramework.Core.Cache;
    using MvvmCross;
    using MvvmCross.Commands;
    using MvvmCross.Navigation;
    using MvvmCross.Plugin.Messenger;
    using MvvmCross.ViewModels;
    using obsario.Common;
    using obsario.Domain.eOperation;
    using obsario.Mobile.Core.Helpers;
    using obsario.Mobile.Core.Localisation;
    using obsario.Mobile.Core.Services;
    using obsario.Mobile.Provider.ViewModels;
    using obsario.Model;
    using obsario.Model.Entity;
    using obsario.Model.Entity.Referentiels;
    using obsario.Model.Enum;
    using obsario.Resources.Databinding.RefBase;
    using obsario.Resources.Databinding.RefEntite;
    using obsario.Resources.Services;
    using telveTor.Integration.MvvmCross.ModelView;
    using telveTor.Integration.MvvmCross.MvvmCross.DataBinding;
    using System.Drawing;

    public class VehicleDocumentViewerViewModel : BaseViewModel<VehicleDocumentViewerViewModel.NavigationParameter, VehicleDocumentViewerViewModel.NavigationResult>
    {
        private DocumentModel document;

        public byte[] Image { get; set; }

        public override void Prepare()
        {
            // Starts with no image, so the view shows nothing until loading finishes.
            this.Image = null;
        }

        protected override void StartSafeAsync()
        {
            // The caller must have put the document in TempCache under Param.CacheKey before
            // navigating here.
            this.document = TempCache.Pull<DocumentModel>(this.Param.CacheKey);

            this.DC.Resolve<ReceiptHandler>().GetAsync(this.document, false, true).ContinueWith(t =>
            {
                // ContinueWith may run off the UI thread, so the alert and property update are
                // moved to the main thread.
                this.InvokeOnMainThread(() =>
                {
                    if (t.IsFaulted)
                    {
                        // On failure Image stays null and the innermost exception's message is
                        // shown.
                        UserDialogs.Instance.Alert(t.Exception.GetBaseException().Message);
                        return;
                    }

                    this.Image = t.Result;
                    // Image's plain setter raises no notification, so the view is told here.
                    this.RaisePropertyChanged(() => this.Image);
                });
            });
        }

        public class NavigationParameter
        {
            public string messageId { get; set; }

            public string CacheKey {get;set;}
        }

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
        }
    }
}
