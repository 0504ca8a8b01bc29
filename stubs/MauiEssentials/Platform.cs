// Stands in for Microsoft.Maui.ApplicationModel.Platform's Android entry points. Nothing here asks the
// user for permissions, so the application is only kept and permission answers are recorded.
using System;

namespace Microsoft.Maui.ApplicationModel
{
    public static class Platform
    {
        /// <summary>The Android application given to Init.</summary>
        public static object Application { get; private set; }

        /// <summary>The last permission answer the activity handed on: request code, permissions, grant results.</summary>
        public static (int RequestCode, string[] Permissions, Array GrantResults)? LastPermissionsResult { get; private set; }

        public static void Init(object application)
        {
            Application = application;
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Array grantResults)
        {
            LastPermissionsResult = (requestCode, permissions, grantResults);
        }
    }
}
