/*
 * Shows the errors from the last sync, each split into a context and a message. Start reads the
 * raw strings from SyncHandler and maps them through SyncError, whose constructor does the
 * splitting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.WebServices;

namespace obsario.Mobile.Core.ViewModels
{
    public class SyncReportViewModel : BaseViewModel
    {
        #region SyncError

        public class SyncError
        {
            public SyncError(string message)
            {
                // The four-character separator " :\r\n" divides context from text, so "Expenses
                // :\r\nTimeout" gives Context "Expenses" and Message "Timeout"; a string without
                // it, or starting with it, gets "Unknown" and keeps its whole text.
                int sepPos = message.IndexOf(" :\r\n");
                if (sepPos > 0)
                {
                    Context = message.Substring(0, sepPos);
                    Message = message.Substring(sepPos + 4);
                }
                else
                {
                    Context = "Unknown";
                    Message = message;
                }
            }

            public string Context { get; set; }
            public string Message { get; set; }
        }

        #endregion

        #region Members

        private IEnumerable<SyncError> errors;
        public IEnumerable<SyncError> Errors
        {
            get => errors;
            set
            {
                errors = value;
                RaisePropertyChanged(() => Errors);
            }
        }

        #endregion

        public override void Start()
        {
            base.Start();
            // Select is deferred, so each enumeration of Errors builds new SyncError objects from
            // SyncErrors as it is at that moment.
            Errors = DC.Resolve<SyncHandler>().SyncErrors.Select(e => new SyncError(e));
            Title = CoreHelper.MobileStrings("SYNC_FAILURE");
        }
    }
}
