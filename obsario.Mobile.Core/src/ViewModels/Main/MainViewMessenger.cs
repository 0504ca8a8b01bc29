/*
 * Static events let any code ask the main view to open settings or login, restart, or reset its
 * menu without holding a reference to it. Handlers subscribe to an event, and the matching Raise
 * method invokes them.
 */
using System;

namespace obsario.Mobile.Core.ViewModels.Main
{
    public static class MainViewMessenger
    {
        public static event EventHandler GoToSettings;

        public static void RaiseGoToSettings()
        {
            // Raising with no subscribers does nothing; sender is null because the class is
            // static.
            GoToSettings?.Invoke(null, new EventArgs());
        }

        public static event EventHandler<PleaseRestartEventArgs> PleaseRestart;

        public static void RaisePleaseRestart(string who)
        {
            // Handlers receive the caller's string in Who.
            PleaseRestart?.Invoke(null, new PleaseRestartEventArgs { Who = who });
        }

        public class PleaseRestartEventArgs : EventArgs
        {
            public string Who { get; set; }
        }

        public static event EventHandler GoToLogin;
        public static void RaiseGoToLogin()
        {
            GoToLogin?.Invoke(null, new EventArgs());
        }

        public static event EventHandler ResetMainMenu;
        public static void RaiseResetMainMenu()
        {
            ResetMainMenu?.Invoke(null, new EventArgs());
        }


    }
}
