/*
 * An Android Activity base whose OnCreate first runs the platform's own creation step and then
 * hands the activity instance to ZendaNo.PerformInjection.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Lang;
using Java.Lang.Reflect;

namespace ZendaNoFramework
{
    public class DCActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ZendaNo.PerformInjection(this);
        }
    }
}
