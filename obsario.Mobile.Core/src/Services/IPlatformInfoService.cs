/*
 * Gives shared code device and app facts: brand, model, OS version, device name and ID, local and
 * store app versions, a push ID, screen size, native font sizing and theme colors as strings.
 */
using System;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Services
{
	public interface IPlatformInfoService
	{
		string GetBrand();
		string GetModel();
		string GetOsVersion();
		string GetDeviceName();
		string GetAppVersion();
		/// <summary>
		/// Returns System.Version, so it can be compared directly with another Version.
		/// </summary>
		Task<Version> GetLatestAvailableAppVersionFromStoreAsync();
		Task<string> GetPushID();
		string GetDeviceID();
		float GetNativeFontSize(float size);
		int ScreenWidth { get; }
		int ScreenHeight { get; }
		string PrimaryColor { get; }
		string TextColor { get; }
		string TextColorInverse { get; }
		string TextColorLight { get; }
		string TextColorLightInverse { get; }
		string MiddleBarColor { get; }
		string WindowBackgroundColor { get; }
	}
}
