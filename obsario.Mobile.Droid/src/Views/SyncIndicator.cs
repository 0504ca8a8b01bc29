/*
 * Spinning sync icon that avoids flicker: Show waits 45 ms before appearing, and Hide keeps it
 * visible until at least MIN_SYNC_TIME ms have passed since it appeared. Both use EasyTimer
 * timeouts whose handles are kept in disposableStart and disposableEnd; Show disposes a pending
 * hide timer and Hide a pending show timer. Visibility changes go through the host Activity's
 * RunOnUiThread.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using obsario.Mobile.Core.Helpers;
using telveTor.Droid.Util;
using telveTor.Iconify.Droid.Widget;

namespace obsario.Mobile.Droid.Views
{
    public class SyncIndicator : FrameLayout
    {
        /// <summary>
        /// Milliseconds; also the length of one full turn of the icon.
        /// </summary>
        public const int MIN_SYNC_TIME = 1500;

        public SyncIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.AddView(View.Inflate(context, Resource.Layout.sync_indicator, null));

            // One turn about the view's centre per 1500 ms, repeated forever; it starts here and
            // runs even while the view is hidden.
            var rotateForever = new RotateAnimation(0f, 360f, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f);

            rotateForever.Duration = MIN_SYNC_TIME;
            rotateForever.RepeatMode = RepeatMode.Restart;
            rotateForever.RepeatCount = -1;

            var icon = FindViewById<IconTextView>(Resource.Id.iconSyncIndicator);
            icon.StartAnimation(rotateForever);

            Visibility = ViewStates.Invisible;

            TranslationX = -80.ToPixel(context);
            TranslationY = 80.ToPixel(context);
        }

        private void disposeStart()
        {
            if (disposableStart != null)
            {
                disposableStart.Dispose();
                disposableStart = null;
            }
        }

        private void disposeEnd()
        {
            if (disposableEnd != null)
            {
                disposableEnd.Dispose();
                disposableEnd = null;
            }
        }

        private Activity getActivity() {
            // The cast requires the view's Context to be an Activity.
            return (Activity)Context;
        }

        public void Show()
        {
            disposeEnd();

            // Already visible or a show pending: repeated Show calls don't restart the 45 ms
            // delay.
            if (Visibility == ViewStates.Visible || disposableStart != null)
                return;

            disposableStart = EasyTimer.SetTimeout(() =>
            {
                // Start time for Hide's minimum-duration check, taken when the indicator is made
                // visible.
                time = Environment.TickCount;

                getActivity().RunOnUiThread(() =>
                {
                    Visibility = ViewStates.Visible;
                });

                // Clearing the handle lets a later Show start a new timer.
                disposeStart();

            }, 45);
        }

        public void Hide()
        {
            disposeStart();

            // A Hide within 45 ms of Show has just disposed the show timer and returns here while
            // still invisible, so the icon never appears.
            if (Visibility == ViewStates.Invisible || disposableEnd != null)
                return;

            // Example: shown 600 ms ago gives elapsed 600, so the hide waits another 900 ms; past
            // 1500 ms it hides at once.
            var elapsed = (Environment.TickCount - time);

            if (elapsed > MIN_SYNC_TIME)
            {
                getActivity().RunOnUiThread(() =>
                {
                    Visibility = ViewStates.Invisible;
                });

                return;
            }

            disposableEnd = EasyTimer.SetTimeout(() =>
            {
                getActivity().RunOnUiThread(() =>
                {
                    Visibility = ViewStates.Invisible;
                });

                disposeEnd();

            }, MIN_SYNC_TIME - elapsed);
        }

        /// <summary>
        /// TickCount at the last appearance; 0 until the first Show timer fires.
        /// </summary>
        int time;

        IDisposable disposableEnd, disposableStart;
    }
}
