/*
 * Names the login form's two steps, Login and Password; Login is the enum's default value because
 * it is zero.
 */
using Acr.UserDialogs;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Mvvm;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.Services.Authentication;
using obsario.Mobile.Core.ViewModels;
using obsario.Model;
using obsario.Resources;
using TinyMessenger;
using Microsoft.Maui.ApplicationModel;

namespace obsario.Mobile.Core.ViewModels
{
	public enum LoginFormStep
	{
		Login, Password
	}
}
