/*
 * Adapts a C# delegate to Android's click listener interface, so each click the view reports is
 * passed straight to the delegate given at construction.
 */
using Android.Views;
using System;

namespace telveTor.Droid.Util
{
    public class OnClickListener : Java.Lang.Object, View.IOnClickListener
    {
        Action<View> onClick;

        /// <summary>
        /// onClick must not be null.
        /// </summary>
        public OnClickListener(Action<View> onClick)
        {
            this.onClick = onClick;
        }

        public void OnClick(View v)
        {
            onClick(v);
        }
    }
}
