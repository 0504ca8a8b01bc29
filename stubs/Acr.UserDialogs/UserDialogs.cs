// Stands in for Acr.UserDialogs' UserDialogs entry point. There is no screen here: the dialog the app opens
// is kept in UserDialogsImpl until a host (stubs/Device, or a test) answers it.
using System;

namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        static IUserDialogs instance;

        /// <summary>The platform's top-activity resolver; kept so the host can read it, unused here.</summary>
        public static Func<object> TopActivityFactory { get; private set; }

        public static void Init(Func<object> topActivityFactory)
        {
            TopActivityFactory = topActivityFactory;
        }

        public static IUserDialogs Instance
        {
            get => instance ??= new UserDialogsImpl();
            set => instance = value;
        }

        /// <summary>The instance as the host sees it: its open dialogs, toasts and progress dialogs.</summary>
        public static UserDialogsImpl Host => Instance as UserDialogsImpl;
    }
}
