/*
 * Wraps a C# delegate as an Android long-click listener, so a lambda can be passed where the Java
 * interface is required; each long click forwards the view and returns the delegate's result.
 */
using Android.Views;
using System;

namespace telveTor.Droid.Util
{
    public class OnLongClickListener : Java.Lang.Object, View.IOnLongClickListener 
    {
        /// <summary>
        /// Shared listener whose delegate returns false, so the long click is reported as not
        /// handled.
        /// </summary>
        static OnLongClickListener _Empty = new OnLongClickListener(v => false);
        static public OnLongClickListener Empty { get { return _Empty; } }

        Func<View, bool> onLongClick;

        public OnLongClickListener(Func<View, bool> onLongClick)
        {
            this.onLongClick = onLongClick;
        }

        public bool OnLongClick(View v)
        {
            return onLongClick(v);
        }
    }
}
