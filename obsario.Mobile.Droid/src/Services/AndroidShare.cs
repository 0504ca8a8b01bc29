/*
 * Carries out sharing actions for shared code on Android by building intents and starting them
 * from the top activity resolved from the MvvmCross container. Mail attachments and PDF viewing
 * expose app files through a FileProvider content URI with read permission granted to the
 * receiving app, and they need the DC container to resolve the file system service. Mail, store,
 * browser and PDF actions return whether the activity could be started, turning launch exceptions
 * into false. The help mail dialog instead returns as soon as it is shown, and sending happens
 * later from its button.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using AndroidX.Core.Content;
using ZendaNoFramework;
using Google.Android.Material.TextField;
using Java.IO;
using Java.Util;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Views;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Services;
using System;
using System.IO;
using System.Linq;
using Uri = Android.Net.Uri;
using Path = System.IO.Path;
using File = Java.IO.File;

namespace obsario.Mobile.Droid.Services
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class AndroidShare : IShareService, IDCObject
    {

        #region IDCObject Members

        /// <summary>
        /// Set by the ZendaNo container; Mail with attachments and SharePDF resolve the file
        /// system service through it and need it assigned first.
        /// </summary>
        public IDCContainer DC { get; set; }

        #endregion

        /// <summary>
        /// Returns a fixed translation key naming this platform's store.
        /// </summary>
        public string StoreNameTradCode
        {
            get
            {
                return "STORE_PLAYSTORE";
            }
        }

        /// <summary>
        /// Return a value indicating whether a mail has been successfully created
        /// </summary>
        /// <returns></returns>
        public bool Mail(MailInfo mail, string reportUniqueId = null)
        {
            var currentActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            if (currentActivity?.Activity == null) return false;

            // Without attachments the intent targets a mailto: URI so mail apps handle it; with
            // attachments it becomes a multiple-send intent carrying file streams.
            string action = Intent.ActionSendto;
            if (mail.Files != null && mail.Files.Any())
                action = Intent.ActionSendMultiple;

            Intent intent = new Intent(action);
            intent.SetType("text/xml");

            // Recipients are comma separated and empty entries are dropped, so "a,,b," yields two
            // entries; mail.To must not be null.
            var recipients = mail.To.Split(',', StringSplitOptions.RemoveEmptyEntries);
            if (mail.Files == null || !mail.Files.Any())
                intent.SetData(Uri.Parse("mailto:"));
            intent.PutExtra(Intent.ExtraEmail, recipients);
            intent.PutExtra(Intent.ExtraSubject, mail.Subject);
            intent.PutExtra(Intent.ExtraText, mail.Body);
            // Grants the receiving app read access to the content URIs attached below.
            intent.SetFlags(ActivityFlags.GrantReadUriPermission);

            if (mail.Files != null && mail.Files.Any())
            {
                var uriList = new System.Collections.Generic.List<IParcelable>();
                var fss = DC.Resolve<IFileSystemService>();
                foreach (var file in mail.Files)
                {
                    // Missing files are skipped; if none exist, the intent keeps its multiple-send
                    // action but carries no stream extra.
                    if (fss.FileExists(file))
                    {
                        var f = new File(fss.NativePath(file));
                        // Makes the file readable by everyone, not only by its owner.
                        f.SetReadable(true, false);
                        // The authority must match a FileProvider declared in the app manifest,
                        // and the file must lie under one of its configured paths, or this call
                        // throws.
                        var uri = FileProvider.GetUriForFile(currentActivity.Activity.ApplicationContext, "com.obsario.mobile.fileprovider", f);
                        uriList.Add(uri);
                    }
                }
                if (uriList.Any())
                {
                    intent.PutParcelableArrayListExtra(Intent.ExtraStream, uriList);
                }
            }

            try
            {
                // The chooser lets the user pick the handling app and is titled with the localized
                // send-mail string.
                currentActivity.Activity.StartActivity(Intent.CreateChooser(intent, currentActivity.Activity.GetString(Resource.String.action_send_mail)));
                return true;
            }
            catch (Exception)
            {
                // When starting the chooser fails and a report ID was given, the report is
                // exported to PDF instead; false is returned either way.
                if (reportUniqueId != null)
                {
                    CoreHelper.ExportToPdfWithoutPhoneMailbox(reportUniqueId);
                }
                return false;
            }
        }

        /// <summary>
        /// Return a value indicating whether the mobile store has been successfully opened
        /// </summary>
        public bool OpenStore(bool update = false)
        {
            var currentActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            if (currentActivity != null && currentActivity.Activity != null)
            {
                try
                {
                    var activity = currentActivity.Activity;

                    Intent storeIntent = new Intent(Intent.ActionView, Uri.Parse("market://details?id=" + activity.PackageName));
                    var list = activity.PackageManager.QueryIntentActivities(storeIntent, 0);
                    foreach (var info in list)
                    {
                        // Only a handler from the com.android.vending package is used; if no
                        // resolved activity matches, the method returns false without launching
                        // anything.
                        if (info.ActivityInfo.ApplicationInfo.PackageName.Equals("com.android.vending"))
                        {
                            var activityInfo = info.ActivityInfo;
                            var name = new ComponentName(activityInfo.ApplicationInfo.PackageName, activityInfo.Name);
                            // Starts the store in its own task and clears activities above it,
                            // while the explicit component skips the app chooser.
                            storeIntent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ResetTaskIfNeeded | ActivityFlags.ClearTop);
                            storeIntent.SetComponent(name);
                            activity.StartActivity(storeIntent);
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Return a value indicating whether the web browser has been successfully opened
        /// </summary>
        public bool OpenWebBrowser(string url)
        {
            var intent = new Intent(Intent.ActionView);
            // Any string is accepted; a URL that no app can view makes StartActivity throw, which
            // is reported as false.
            intent.SetData(Uri.Parse(url));

            var currentActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            if (currentActivity != null && currentActivity.Activity != null)
            {
                try
                {
                    currentActivity.Activity.StartActivity(intent);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return false;
        }

        public bool CreateMail()
        {
            var currentActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            if (currentActivity?.Activity == null) return false;

            // Inflated with no parent; the title and message fields come from this view, and their
            // text is read only when the send button is pressed.
            var v = currentActivity.Activity.LayoutInflater.Inflate(Resource.Layout.send_mail_dialog, null);
            var dialog = new AlertDialog.Builder(currentActivity.Activity)
                .SetView(v)
                .SetTitle(currentActivity.Activity.GetString(Resource.String.action_send_helpmail))
                .Create();
            var title = v.FindViewById<TextInputLayout>(Resource.Id.title);
            var message = v.FindViewById<TextInputLayout>(Resource.Id.message);
            title.Hint = currentActivity.Activity.GetString(Resource.String.help_mail_title);
            message.Hint = currentActivity.Activity.GetString(Resource.String.help_mail_message);
            // The dialog is dismissed after the help mail is sent; an exception from
            // SendHelpEmail is logged rather than thrown.
            dialog.SetButton(currentActivity.Activity.GetString(Resource.String.mission_menu_send), async (sender, args) =>
            {
                try
                {
                    await CoreHelper.SendHelpEmail(title.EditText.Text, message.EditText.Text, CoreHelper.MobileStrings("SEND_HELP_MAIL_OK"));
                    dialog.Dismiss();
                }
                catch (Exception ex)
                {
                    CoreHelper.Tracer.Error("Help mail sending failed", ex);
                }
            });
            // The second button closes the dialog without sending anything.
            dialog.SetButton2(currentActivity.Activity.GetString(Resource.String.action_cancel), (sender, args) =>
            {
                dialog.Dismiss();
            });
            dialog.Show();
            // True means only that the dialog was shown, not that a mail was sent.
            return true;
        }

        public bool SharePDF(string path)
        {
            var currentActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            if (currentActivity?.Activity == null) return false;

            var fss = DC.Resolve<IFileSystemService>();
            var intent = new Intent(Intent.ActionView);
            // Converts the path to a native path and wraps it in a content URI through the same
            // provider authority used for mail attachments.
            var uri = FileProvider.GetUriForFile(currentActivity.Activity.ApplicationContext, "com.obsario.mobile.fileprovider", new File(fss.NativePath(path)));
            intent.SetDataAndType(uri, "application/pdf");
            // NoHistory keeps the viewer out of the back stack once the user leaves it, and
            // NewTask with ClearTop launches it in its own task.
            intent.SetFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.NoHistory | ActivityFlags.NewTask | ActivityFlags.ClearTop);

            try
            {
                currentActivity.Activity.StartActivity(intent);
                return true;
            }
            catch (Exception ex)
            {
                CoreHelper.Tracer.Error("Echec de l'ouverture d'un PDF", ex);
                return false;
            }
        }
    }
}
