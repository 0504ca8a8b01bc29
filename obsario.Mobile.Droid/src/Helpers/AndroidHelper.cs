/*
 * Gathers Android-side helpers for a mobile app. They cover copying assets, drawing theme-colored
 * icons, avatars and toolbar backgrounds, switching locale, converting between .NET and Java dates
 * for Material pickers, and routing permission requests. Picture and PDF permissions share one
 * static flag: requestPermissionAsync clears it, and HandlePicturePermission fills it from the
 * activity's permission callback, so the activity must forward results there. Incoming intents
 * either hand a push-notification link to AppLinkHandler, or copy shared files into the
 * shared-receipt directory, rotating them from EXIF first, and enqueue them. Two small types adapt
 * Material shape and date-picker callbacks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.CardView.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using ZendaNoFramework;
using Google.Android.Material.DatePicker;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.ImageView;
using Google.Android.Material.Shape;
using Google.Android.Material.TimePicker;
using Java.IO;
using Java.Interop;
using Java.Util;
using obsario.Manager;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.Linking;
using obsario.Model;
using obsario.Services;
using telveTor.Droid.ResourceViewModel;
using telveTor.Droid.Util;
using telveTor.Droid.Util.Extentions;
using telveTor.Iconify.Droid;
using static Android.Widget.TextView;
using AlertConfig = Acr.UserDialogs.AlertConfig;
using ConfirmConfig = Acr.UserDialogs.ConfirmConfig;
using FileStream = System.IO.FileStream;
using HttpStatusCode = System.Net.HttpStatusCode;
using Object = Java.Lang.Object;
using Permission = Android.Content.PM.Permission;
using Thread = System.Threading.Thread;
using TimeSpan = System.TimeSpan;
using Uri = Android.Net.Uri;

namespace obsario.Mobile.Droid.Helpers
{
	public static class AndroidHelper
	{
		/// <summary>
		/// Copies an APK asset to a file path in 1 KB chunks and returns true on success; any
		/// exception yields false. Mkdir creates only the last folder level, so the grandparent
		/// directory must already exist.
		/// </summary>
		public static bool CopyFileFromAsset(Context context, string sourceFileName, string destFileName)
		{
			Android.Content.Res.AssetManager assets = context.Assets;
			Java.IO.File fileDest = new Java.IO.File(destFileName);
			Java.IO.File parentFile = fileDest.ParentFile;
			parentFile.Mkdir();
			Stream streamIn = null;
			OutputStream streamOut = null;
			try
			{
				streamIn = (Stream)assets.Open(sourceFileName);
				streamOut = new FileOutputStream(fileDest);

				byte[] buffer = new byte[1024];
				int read;
				while ((read = streamIn.Read(buffer, 0, buffer.Length)) > 0)
				{
					streamOut.Write(buffer, 0, read);
				}
				streamIn.Close();
				streamIn = null;
				streamOut.Flush();
				streamOut.Close();
				streamOut = null;

				return true;
			}
			catch
			{
				/* NOP */
			}

			return false;
		}

		/// <summary>
		/// Sets a FloatingActionButton found under view to an icon-font drawable of the given dp
		/// size; nothing happens if the id is not found. hexColor must be a string Color.ParseColor
		/// accepts, or the call throws.
		/// </summary>
		public static void SetFabIcon(this View view, int fabViewID, string iconName, int size, string hexColor)
		{
			FloatingActionButton fab = view.FindViewById<FloatingActionButton>(fabViewID);
			if (fab != null)
			{
				fab.SetImageDrawable(new IconDrawable(view.Context, iconName).SizeDp(size)
					.Color(Android.Graphics.Color.ParseColor(hexColor)));
			}
		}

		/// <summary>
		/// Uses the defaults of 48 dp and white.
		/// </summary>
		public static void SetFabIcon(this View view, int fabViewID, string iconName)
		{
			view.SetFabIcon(fabViewID, iconName, 48, "#FFFFFF");
		}

		/// <summary>
		/// Targets the layout's Resource.Id.buttonAction with 48 dp white defaults.
		/// </summary>
		public static void SetFabIcon(this View view, string iconName)
		{
			view.SetFabIcon(Resource.Id.buttonAction, iconName, 48, "#FFFFFF");
		}

		/// <summary>
		/// Returns the window's decor view, the root of the whole window hierarchy.
		/// </summary>
		public static View GetContentView(this Activity activity)
		{
			return activity.Window.DecorView;
		}

		/// <summary>
		/// Transparent is the sentinel that makes the overload below read the theme header text
		/// color.
		/// </summary>
		public static void SetItemsIcon(this IMenu menu, Context context)
		{
			menu.SetItemsIcon(context, Android.Graphics.Color.Transparent);
		}

		/// <summary>
		/// Assigns 24 dp icon-font icons to known menu ids, recursing into submenus with the
		/// already resolved color. Items whose id is not in the switch keep their existing icon.
		/// </summary>
		public static void SetItemsIcon(this IMenu menu, Context context, Android.Graphics.Color color)
		{
			Android.Graphics.Color headerColor;
			// Transparent means "no color given": the theme's header text color is used, falling
			// back to white when the attribute is missing.
			if (color == Android.Graphics.Color.Transparent)
			{
				var a = context.ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
				headerColor = a.GetColor(Resource.Styleable.OBSARIOTheme_Base_OBSARIOThemeHeaderTextColor,
					Android.Graphics.Color.ParseColor("#FFFFFF"));
				// Styled attribute arrays must be recycled after reading.
				a.Recycle();
			}
			else
			{
				headerColor = color;
			}

			for (int i = 0; i < menu.Size(); i++)
			{
				IMenuItem item = menu.GetItem(i);
				if (item.HasSubMenu)
				{
					item.SubMenu.SetItemsIcon(context, headerColor);
				}

				string icon = string.Empty;

				switch (item.ItemId)
				{
					case Resource.Id.toolbarButtonAdd:
						icon = "fal-add";
						break;

					case Resource.Id.toolbarSearch:
						icon = "fal-search";
						break;

					case Resource.Id.toolbarButtonSendPdf:
						icon = "fal-share-nodes";
						break;

					case Resource.Id.toolbarButtonSendPdfBy:
						icon = "fal-file-pdf";
						break;
					case Resource.Id.toolbarButtonSendExcel:
						icon = "fal-file-spreadsheet";
						break;
					case Resource.Id.toolbarButtonSendExpenseReport:
						icon = "fal-dollar";
						break;

					case Resource.Id.toolbarButtonSendExcelBy:
						icon = "fal-envelope";
						break;

					case Resource.Id.toolbarButtonDelete:
						icon = "fal-trash";
						break;

					case Resource.Id.action_settings:
						icon = "fal-cog";
						break;

					case Resource.Id.layoutButtonValidOrApproval:
						icon = "fal-check";
						break;

					case Resource.Id.buttonApprove:
						icon = "fal-thumbs-up";
						break;
					case Resource.Id.menuReject:
						icon = "fal-thumbs-down";
						break;

					case Resource.Id.toolbarButtonFilter:
						icon = "fal-filter";
						break;

					case Resource.Id.toolbarButtonOrder:
						icon = "fal-exchange";
						break;

					case Resource.Id.buttonCameraCapture:
						icon = "fa-camera";
						break;

					case Resource.Id.buttonMyProCounter:
						icon = "fal-arrow-circle-right";
						break;
				}

				// An empty icon name means the id was not matched, so the item is left untouched.
				if (icon != string.Empty)
				{
					item.SetIcon(new IconDrawable(context, icon).Color(headerColor).SizeDp(24));
				}
			}
		}

		/// <summary>
		/// Builds a circular avatar: a filled circle of borderColor, with the image clipped to an
		/// inner circle inset by the border. Output side is dpSize plus twice dpBorderSize, in
		/// pixels. Without a stream the default profile drawable is used. The passed stream is
		/// disposed here.
		/// </summary>
		public static Drawable CreateAvatarDrawable(Context context, Android.Graphics.Color borderColor,
			Stream avatarStream = null, int dpSize = 128, int dpBorderSize = 6)
		{
			int borderSize = dpBorderSize.ToPixel(context);

			Bitmap avatarBitmap;
			if (avatarStream != null)
			{
				if (avatarStream.CanSeek)
				{
					avatarStream.Seek(0, SeekOrigin.Begin);
				}

				using (avatarStream)
				{
					var decodeStream = BitmapFactory.DecodeStream(avatarStream);
					// Crops the centered square. For 400x300 the x offset is 200-150=50 and the
					// side is 300; a portrait image is cropped vertically the same way.
					if (decodeStream.Width >= decodeStream.Height)
					{
						avatarBitmap = Bitmap.CreateBitmap(decodeStream, decodeStream.Width / 2 - decodeStream.Height / 2,
							0,
							decodeStream.Height, decodeStream.Height);
					}
					else
					{
						avatarBitmap = Bitmap.CreateBitmap(decodeStream, 0,
							decodeStream.Height / 2 - decodeStream.Width / 2, decodeStream.Width, decodeStream.Width);
					}
				}
			}
			else
			{
				avatarBitmap = BitmapFactory.DecodeResource(context.Resources, ObsarioMobileResource.Drawable.profile_default);
			}

			int fpSize = dpSize.ToPixel(context);
			// Uses the avatar bitmap's config so the output matches its pixel format.
			var output = Bitmap.CreateBitmap(fpSize + borderSize * 2, fpSize + borderSize * 2, avatarBitmap.GetConfig());
			var canvas = new Canvas(output);

			canvas.DrawColor(Android.Graphics.Color.Transparent);

			// paint border & background
			canvas.DrawCircle(canvas.Width / 2f, canvas.Width / 2f, canvas.Width / 2f,
				new Paint { Color = borderColor, Flags = PaintFlags.AntiAlias });

			Android.Graphics.Path path = new Android.Graphics.Path();
			path.AddCircle(canvas.Width / 2f,
				canvas.Width / 2f,
				(canvas.Width - borderSize * 2) / 2f,
				Android.Graphics.Path.Direction.Cw);
			// Clipping to the smaller circle leaves a ring of borderColor of width borderSize
			// around the image.
			canvas.ClipPath(path);

			canvas.DrawBitmap(avatarBitmap, null,
				new Android.Graphics.RectF(0, 0, canvas.Width - borderSize, canvas.Height - borderSize), null);

			return new BitmapDrawable(context.Resources, output);
		}

		/// <summary>
		/// Recolors the support SearchView's hint, text and icons with the theme header color; it
		/// only acts below API 21 and does nothing on newer systems.
		/// </summary>
		public static void Style(this AndroidX.AppCompat.Widget.SearchView sv)
		{
			// Only Android < 21
			if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
			{
				var a = ((View)sv).Context.ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
				var color = a.GetColor(Resource.Styleable.OBSARIOTheme_Base_OBSARIOThemeHeaderTextColor,
					Android.Graphics.Color.ParseColor("#FFFFFF"));
				// Alpha 166 of 255 makes the hint about 65% opaque; alpha is reset to 255 for the
				// entered text.
				color.A = 166;
				a.Recycle();

				var searchText = ((View)sv).FindViewById<TextView>(AndroidX.AppCompat.Resource.Id.search_src_text);
				searchText.SetHintTextColor(color);
				color.A = 255;
				searchText.SetTextColor(color);

				searchText.SetCompoundDrawablesWithIntrinsicBounds(null, null, null, null);

				ImageView imageView = ((View)sv).FindViewById<ImageView>(AndroidX.AppCompat.Resource.Id.search_mag_icon);
				if (imageView != null)
				{
					var iconImage = imageView.Drawable;
					iconImage?.SetTint(color);
					imageView.SetImageDrawable(iconImage);
				}

				var searchCloseButton = ((View)sv).FindViewById<ImageView>(AndroidX.AppCompat.Resource.Id.search_close_btn);
				searchCloseButton.SetImageDrawable(new IconDrawable(((View)sv).Context, "md-close")
					.Color(color).SizeDp(24));

				imageView = ((View)sv).FindViewById<ImageView>(AndroidX.AppCompat.Resource.Id.search_button);
				imageView.SetImageDrawable(new IconDrawable(((View)sv).Context, "md-search")
					.Color(color).SizeDp(24));
			}
		}

		/// <summary>
		/// Replaces the resources' locale only when the current language code differs from culture.
		/// Only the language is compared, so a culture with a region part never matches and is
		/// always reapplied.
		/// </summary>
		public static void Localize(this Context context, string culture)
		{
			var resources = context.Resources;
			var dm = resources.DisplayMetrics;
			var conf = resources.Configuration;
			if (conf.GetLocale()?.Language == culture)
			{
				return;
			}

			conf.SetLocale(new Locale(culture));
			resources.UpdateConfiguration(conf, dm);
		}

		/// <summary>
		/// API 24+ reads the first entry of the locale list; older systems use the single
		/// deprecated Locale field.
		/// </summary>
		public static Locale GetLocale(this Android.Content.Res.Configuration conf)
		{
			if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
			{
				return conf.Locales.Get(0);
			}
			else
			{
#pragma warning disable CS0618 // Le type ou le membre est obsolète
				return conf.Locale;
#pragma warning restore CS0618 // Le type ou le membre est obsolète
			}
		}

		/// <summary>
		/// On API 24+ both the new setter and the deprecated field are assigned; older systems get
		/// only the field.
		/// </summary>
		public static void SetLocale(this Android.Content.Res.Configuration conf, Locale locale)
		{
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Nougat)
			{
				conf.SetLocale(locale);
			}
#pragma warning disable CS0618 // Le type ou le membre est obsolète
			conf.Locale = locale;
#pragma warning restore CS0618 // Le type ou le membre est obsolète
		}

		/// <summary>
		/// True on Samsung devices running API 21 or 22, the inclusive range checked by
		/// isBetweenAndroidVersions.
		/// </summary>
		public static bool IsBrokenDateSamsungDevice()
		{
			return Build.Manufacturer.ToLower() == "samsung"
				   && isBetweenAndroidVersions(BuildVersionCodes.Lollipop, BuildVersionCodes.LollipopMr1);
		}

		private static bool isBetweenAndroidVersions(BuildVersionCodes min, BuildVersionCodes max)
		{
			return (int)Build.VERSION.SdkInt >= (int)min && (int)Build.VERSION.SdkInt <= (int)max;
		}

		/// <summary>
		/// Requests only the permissions not yet granted. doneAction runs immediately only when
		/// nothing is missing; otherwise the answer arrives later through the activity's permission
		/// result callback under requestCode. The default 12345 is the code HandlePicturePermission
		/// expects.
		/// </summary>
		public static void RequestPermissions(Activity activity, string[] permissions, Action doneAction = null,
			int requestCode = 12345)
		{
			var deniedPermissions = new List<string>();
			foreach (var permission in permissions)
			{
				if (ContextCompat.CheckSelfPermission(activity, permission) != Permission.Granted)
					deniedPermissions.Add(permission);
			}

			if (deniedPermissions.Any())
			{
				ActivityCompat.RequestPermissions(activity, deniedPermissions.ToArray(), requestCode);
			}
			else
			{
				doneAction?.Invoke();
			}
		}

		/// <summary>
		/// Ignores results for other request codes. Any non-granted entry shows alertConfig;
		/// otherwise doneAction is called directly, so it must not be null. An empty grantResults
		/// counts as all granted.
		/// </summary>
		public static void OnRequestPermissionsResult(Permission[] grantResults, int resultRequestCode, Action doneAction, AlertConfig alertConfig, int requestCode)
		{
			if (resultRequestCode != requestCode)
				return;

			if (grantResults.AsEnumerable().Any(r => r != Permission.Granted))
			{
				Acr.UserDialogs.UserDialogs.Instance.Alert(alertConfig);
			}
			else
			{
				// Upon resuming the app, we want to call the callback of the task here
				doneAction();
			}
		}

		/// <summary>
		/// Scales the header background to the view's width while keeping its aspect ratio, then
		/// crops it to the view's height. Example: a 1000x500 source in a 400x150 view scales to
		/// 400x200 and is cropped to 400x150. The view must already be laid out, since Width and
		/// Height are read.
		/// </summary>
		public static Bitmap ApplyToolbarBackground(Context context, ShapeableImageView imgView)
		{

			using (var sourceBitmap =
				   BitmapFactory.DecodeResource(context.Resources, ObsarioMobileResource.Drawable.header_background))
			{
				var width = imgView.Width;
				var height = sourceBitmap.Height * imgView.Width / sourceBitmap.Width;

				using (var newBitmap = Bitmap.CreateScaledBitmap(sourceBitmap, width, height, true))
				{
					var currentWidth = Math.Min(newBitmap.Width, imgView.Width);
					var currentHeight = Math.Min(newBitmap.Height, imgView.Height);
					var source = Bitmap.CreateBitmap(newBitmap, newBitmap.Width - currentWidth, 0, currentWidth,
						currentHeight);
					imgView.SetImageBitmap(source);
					// The scaled bitmap is disposed by the using block, so a mutable copy is
					// returned to the caller.
					return newBitmap.Copy(newBitmap.GetConfig(), true);
				}
			}
		}

		/// <summary>
		/// Gives visible cards increasing elevation, starting at the theme padding (default 12 dp
		/// in pixels) and stepping by two thirds of it. With 12 the levels are 12, 20, 28. Gone
		/// cards are skipped and do not use up a level.
		/// </summary>
		public static void ApplyCardViewShadowLevel(Context context, params CardView[] cardViews)
		{
			var a = context.ObtainStyledAttributes(Resource.Styleable.OBSARIOTheme_Base);
			float padding =
				a.GetDimension(Resource.Styleable.OBSARIOTheme_Base_OBSARIOThemePadding, 12.ToPixel(context));
			a.Recycle();

			var lvl = padding;
			float hop = lvl / 3 * 2;

			foreach (var cardView in cardViews)
			{
				if (cardView.Visibility == ViewStates.Gone)
					continue;

				cardView.CardElevation = lvl;
				lvl += hop;
			}
		}

		/// <summary>
		/// Shows a Material date picker preset to defaultVal and reports the chosen day as a
		/// DateTime with no time part.
		/// </summary>
		public static void ShowDatePicker(this AndroidX.Fragment.App.FragmentManager man, DateTime defaultVal, Action<DateTime> onResult)
		{
			var nativeDate = defaultVal.ToNativeDate();
			// MaterialDatePicker expects UTC midnight milliseconds. TimezoneOffset is in minutes
			// and is negative east of UTC: at UTC+2 it is -120, so 7,200,000 ms are added. Local
			// midnight then lands on UTC midnight of the same day.
			var selection = nativeDate.Time - nativeDate.TimezoneOffset * 60 * 1000;

			var datePickerBuilder = MaterialDatePicker
				.Builder
				.DatePicker();
			var datePicker = datePickerBuilder
				.SetSelection(selection)
				.Build();

			datePicker.AddOnPositiveButtonClickListener(new MaterialPickerOnPositiveButtonClickListener(p0 =>
			{
				// The selection is UTC-based and ToDateTime returns UTC, so Year, Month and Day
				// give the picked calendar day.
				var date = new Date((long)datePicker.Selection);
				var datetime = date.ToDateTime();
				var returnDateValue = new DateTime(datetime.Year, datetime.Month, datetime.Day);

				onResult?.Invoke(returnDateValue);
			}));

			datePicker.Show(man, "dateselect");
		}

		/// <summary>
		/// Converts to UTC, then to milliseconds since the Unix epoch, the value java.util.Date
		/// stores; an Unspecified kind is treated as local time.
		/// </summary>
		public static Date ToNativeDate(this DateTime date)
		{
			var milliseconds =
				(long)date.ToUniversalTime()
					.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))
					.TotalMilliseconds;

			return new Date(milliseconds);
		}

		/// <summary>
		/// Inverse of ToNativeDate; the result has DateTimeKind.Utc.
		/// </summary>
		public static DateTime ToDateTime(this Date date)
		{
			var milliseconds = date.Time;

			var dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Add(
				TimeSpan.FromMilliseconds(milliseconds));

			return dateTime;
		}

		/// <summary>
		/// Uses a 24-hour clock when the current culture's short time pattern contains "H". Only
		/// the hour and minute are meaningful in the result, which is built on year 1, January 1.
		/// </summary>
		public static void ShowTimePicker(this AndroidX.Fragment.App.FragmentManager man, DateTime defaultVal, Action<DateTime> onResult)
		{
			var timePicker = new MaterialTimePicker.Builder()
				.SetHour(defaultVal.Hour)
				.SetMinute(defaultVal.Minute)
				.SetTimeFormat(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains("H")
					? TimeFormat.Clock24h
					: TimeFormat.Clock12h)
				.Build();

			timePicker.AddOnPositiveButtonClickListener(new OnClickListener(view => onResult(new DateTime(1, 1, 1, timePicker.Hour, timePicker.Minute, 0))));

			timePicker.Show(man, "timeselect");
		}

		#region Picture/PDF Permission

		/// <summary>
		/// Resolves to true when no permission is needed or it is already granted. It asks the
		/// system when a rationale is allowed or this is the first request, then waits for the
		/// answer. Otherwise it offers a dialog leading to the app's system settings and resolves
		/// to false.
		/// </summary>
		internal static Task<bool> AskPicturePermission(Activity context, PictureMode pictureMode)
		{
			var permission = getPictureModePermission(pictureMode);
			if (string.IsNullOrEmpty(permission))
				return Task.Run(() => true);

			if (isPermissionGranted(context, permission))
				return Task.Run(() => true);

			if (canShowPermissionRequest(context, permission))
			{
				return requestPermissionAsync(context, permission);
			}

			var manager = ZendaNo.DefaultContainer.Resolve<IAppManager>();

			string transCode = getPermissionAlertTradCode(pictureMode);

			var confirmConfig = new ConfirmConfig
			{
				Title = CoreHelper.MobileStrings("PERMISSION_NEEDED"),
				Message = CoreHelper.MobileStrings(transCode),
				OkText = CoreHelper.MobileStrings("DEFINE"),
				CancelText = manager.Translate("CANCEL"),
				OnAction = openAppSettings
			};

			// The confirm dialog is not awaited; openAppSettings handles its answer on its own.
			Acr.UserDialogs.UserDialogs.Instance.Confirm(confirmConfig);

			// Answer is negative (even if it will never happen!)
			return Task.Run(() => false);
		}

		private static bool isPermissionGranted(Activity context, string permission)
		{
			return ContextCompat.CheckSelfPermission(context, permission) == Permission.Granted;
		}

		private static bool canShowPermissionRequest(Activity context, string permission)
		{
			// Note: When sets to "NeverAskAgain", ShouldShowRequestPermissionRationale not works
			// so first time while app is install and permission not explained, the method return
			// false, hence the second part!
			// After a first try, if not accepted, user will got the message with the settings app.
			return ActivityCompat.ShouldShowRequestPermissionRationale(context, permission)
				   || AppSettings.IsFirstPermissionRequest;
		}

		/// <summary>
		/// Clears permissionAnswer before requesting, so an earlier answer cannot complete this
		/// wait. A thread-pool task then polls once per second until HandlePicturePermission stores
		/// a value, with no timeout. The request uses the default code 12345.
		/// </summary>
		private static Task<bool> requestPermissionAsync(Activity context, string permission)
		{
			permissionAnswer = null;
			RequestPermissions(context, new[] { permission });

			// After the first request the rationale check alone decides whether the system dialog
			// can be shown again.
			AppSettings.IsFirstPermissionRequest = false;
			return Task.Run(() =>
			{
				while (permissionAnswer == null)
				{
					Thread.Sleep(1000);
				}

				return permissionAnswer.Value;
			});
		}

		/// <summary>
		/// Runs only when the user confirms. It opens the system "app details" settings screen for
		/// a fixed package name in a new task, and logs any failure instead of throwing.
		/// </summary>
		private static void openAppSettings(bool ok)
		{
			if (!ok)
				return;

			try
			{
				Intent intent = new Intent("android.settings.APPLICATION_DETAILS_SETTINGS");
				intent.AddFlags(ActivityFlags.NewTask);
				string packageString = "com.obsario.mobile";
				var uri = Uri.FromParts("package", packageString, null);
				intent.SetData(uri);
				Application.Context.StartActivity(intent);
			}
			catch (Exception ex)
			{
				CoreHelper.Tracer.Error(
					"Error lors de l'ouverture des paramètres ANDROID de l'app mobile OBSARIO",
					ex
				);
			}
		}

		/// <summary>
		/// Camera needs the camera permission. Gallery and PDF need storage read access only below
		/// API 33; from there on an empty string means no request.
		/// </summary>
		private static string getPictureModePermission(PictureMode pictureMode)
		{
			switch (pictureMode)
			{
				case PictureMode.Camera:
					return Manifest.Permission.Camera;
				case PictureMode.Gallery:
					if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Tiramisu)
						return string.Empty; // Not needed anymore

					return Manifest.Permission.ReadExternalStorage;
				case PictureMode.PDF:
					if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Tiramisu)
						return string.Empty; // Not needed anymore

					return Manifest.Permission.ReadExternalStorage;
			}

			return string.Empty;
		}

		private static string getPermissionAlertTradCode(PictureMode pictureMode)
		{
			switch (pictureMode)
			{
				case PictureMode.Camera:
					return "CAMERA_PERMISSION_NEEDED";
				case PictureMode.Gallery:
					return "GALLERY_PERMISSION_NEEDED";
				case PictureMode.PDF:
					return "GALLERY_PERMISSION_NEEDED";
			}

			return string.Empty;
		}

		/// <summary>
		/// Shared between requestPermissionAsync, which resets it to null and polls it, and
		/// HandlePicturePermission, which sets it.
		/// </summary>
		private static bool? permissionAnswer;

		/// <summary>
		/// Stores true only for code 12345 with exactly one permission whose result is granted. Any
		/// other code stores false, which also ends a pending wait with false.
		/// </summary>
		internal static void HandlePicturePermission(int requestCode, string[] permissions, Permission[] grantResults)
		{
			permissionAnswer = requestCode == 12345
							   && permissions.Count() == 1
							   && grantResults.First() == Permission.Granted;
		}

		#endregion

		#region Push notification

		/// <summary>
		/// Push notifications are recognized by the NotificationType extra and passed as a link to
		/// the app link handler. Single or multiple send intents clear the shared-receipt folder
		/// before copying the new files, so only the latest share is kept.
		/// </summary>
		public static void HandleIntent(this Intent intent)
		{
			if (intent.HasExtra("NotificationType"))
			{
				// Coming from push notification
				var link = PushNotificationLink.From(intent);
				CoreHelper.Tracer?.Debug($"Handle push notification {link.Type}");
				ZendaNo.DefaultContainer.Resolve<AppLinkHandler>().Set(link);
			}

			if (intent?.Action == Intent.ActionSend || intent?.Action == Intent.ActionSendMultiple)
			{
				// Coming from shared image
				CoreHelper.Tracer?.Debug("Handle shared receipt");
				cleanSharedReceiptDirectory();
				handleSharedReceipt(intent);
			}
		}

		/// <summary>
		/// Enqueues the copied files only when at least one path was produced.
		/// </summary>
		private static void handleSharedReceipt(Intent intent)
		{
			var path = getSharedReceiptsPath(intent);

			if (!path.Any())
				return;

			var sharedReceiptHandler = ZendaNo.DefaultContainer.Resolve<SharedReceiptHandler>();

			sharedReceiptHandler.EnqueueSharedReceipts(path);
		}

		/// <summary>
		/// Copies every ClipData item into the shared-receipt directory, named from the URI's last
		/// path segment plus the extension for its MIME type. Images are rotated first when EXIF
		/// asks for it. An exception is logged, and the paths copied before it are still returned.
		/// </summary>
		private static List<string> getSharedReceiptsPath(Intent intent)
		{
			var paths = new List<string>();
			try
			{
				var contentResolver = Application.Context.ContentResolver;

				if (intent?.ClipData == null || contentResolver == null)
					return paths;

				var fileSystemService = ZendaNo.DefaultContainer.Resolve<obsario.Services.IFileSystemService>();

				fileSystemService.MakeDir(CoreHelper.SharedReceiptDirectory, true);

				// Note: probably only one attachment

				for (int index = 0; index < intent.ClipData.ItemCount; index++)
				{
					var item = intent.ClipData.GetItemAt(index);
					using (Stream inputStream = contentResolver.OpenInputStream(item.Uri))
					{
						string displayName = new Java.IO.File(item.Uri.Path).Name;
						string originalFileExtension = Android.Webkit.MimeTypeMap.Singleton.GetExtensionFromMimeType(contentResolver.GetType(item.Uri));

						var stampedFilePath = System.IO.Path.Combine(CoreHelper.SharedReceiptDirectory, $"{displayName}.{originalFileExtension}");

						// On false the original input stream is written as received instead of a
						// rotated copy.
						if (SetExifOrientation(inputStream, out Stream stampedBytes))
						{
							using (stampedBytes)
							{
								if (stampedBytes.CanSeek)
								{
									stampedBytes.Seek(0, SeekOrigin.Begin);
								}
								fileSystemService.WriteFile(stampedFilePath, stampedBytes, true);
								paths.Add(stampedFilePath);
							}
						}
						else
						{
							fileSystemService.WriteFile(stampedFilePath, inputStream, true);
							paths.Add(stampedFilePath);
						}
					}
				}
			}
			catch (Exception ex)
			{
				CoreHelper.Tracer.Error(ex, CoreHelper.Context?.Me?.Username,
					new obsario.Services.TraceAccount(CoreHelper.Context?.Me?.Account?.ID, string.Empty));
			}

			return paths;
		}

		/// <summary>
		/// Deletes each entry listed in the shared-receipt directory, combining each returned name
		/// with the directory path.
		/// </summary>
		private static void cleanSharedReceiptDirectory()
		{
			IFileSystemService fileSystemService = ZendaNo.DefaultContainer.Resolve<IFileSystemService>();

			var files = fileSystemService.GetFileListFromFolder(CoreHelper.SharedReceiptDirectory, "*", true);
			foreach (var file in files)
			{
				fileSystemService.DeleteFile(System.IO.Path.Combine(CoreHelper.SharedReceiptDirectory, file), true);
			}
		}

		#endregion

		
		/// <summary>
		/// Writes an upright copy of the image to result and returns true when the EXIF orientation
		/// is 90, 180 or 270 degrees. It returns false below API 24, for any other orientation, and
		/// on any exception, such as a missing tag making int.Parse fail. result is always
		/// assigned, at least an empty MemoryStream.
		/// </summary>
		public static bool SetExifOrientation(Stream stream, out Stream result)
		{
			result = new MemoryStream();
			try
            {
                if (stream.CanSeek)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                }

                if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.N)
				{
					return false;
				}

				using (var bitmap = BitmapFactory.DecodeStream(stream))
				{
					// Decoding consumed the stream, so it is rewound before ExifInterface reads
					// the metadata.
					if (stream.CanSeek)
					{
                        stream.Seek(0, SeekOrigin.Begin);
					}
					using (var matrix = new Matrix())
					{
						var exif = new ExifInterface(stream);
						var orientation = exif.GetAttribute(ExifInterface.TagOrientation);
						var orientationCode = int.Parse(orientation);

						switch (orientationCode)
						{
							case (int)Android.Media.Orientation.Rotate90:
								matrix.PreRotate(90);
								break;
							case (int)Android.Media.Orientation.Rotate270:
								matrix.PreRotate(270);
								break;
							case (int)Android.Media.Orientation.Rotate180:
								matrix.PreRotate(180);
								break;
							default:
								return false;
						}

						using (var decodedImage = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false))
						{
							result = decodedImage.ToStream();
						}
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}
	}

	/// <summary>
	/// Corner treatment that draws a concave, inward-curving corner: the arc is centered on the
	/// corner point rather than inside the shape.
	/// </summary>
	public class InvertedCornerTreatment : CornerTreatment
	{
		readonly float radius;

		const float ANGLE_LEFT = 180F;
		const float ANGLE_BOTTOM = 90F;

		public InvertedCornerTreatment(float radius)
		{
			this.radius = radius;
		}

		public override void GetCornerPath(Google.Android.Material.Shape.ShapePath shapePath, float angle,
			float interpolation, float radius)
		{
			// Uses the constructor radius scaled by interpolation, not the radius argument, so the
			// shape's own corner size does not change the curve.
			var newRadius = this.radius * interpolation;

			// Starts at (0, r) facing left, then sweeps an arc around the origin from the bottom
			// direction by -angle, cutting the corner out of the shape.
			shapePath.Reset(0, newRadius, ANGLE_LEFT, ANGLE_LEFT - angle);
			shapePath.AddArc(-newRadius, -newRadius, newRadius, newRadius, ANGLE_BOTTOM, -angle);
		}
	}

	/// <summary>
	/// Please use action or more generic methods on your code, this class should only be use when
	/// using MaterialPicker.
	/// </summary>
	public class MaterialPickerOnPositiveButtonClickListener : Object, Google.Android.Material.DatePicker.IMaterialPickerOnPositiveButtonClickListener
	{
		/// <summary>
		/// Forwards the picker's selection object; a null action makes clicks do nothing.
		/// </summary>
		private readonly Action<Object> onClick;

		public MaterialPickerOnPositiveButtonClickListener(Action<Object> onClick)
		{
			this.onClick = onClick;
		}

		public void OnPositiveButtonClick(Object p0)
		{
			onClick?.Invoke(p0);
		}
	}

}
