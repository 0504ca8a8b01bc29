/*
 * Collects a password, its confirmation and a phone number to set up a card's authentication,
 * either on first activation or on reconfiguration. StartSafeAsync sets the title and registers
 * the validation rules. onSaveAsync checks those rules and connectivity, and asks for confirmation
 * on a physical card's first activation. It then saves the authentication settings and, for that
 * first activation, activates the card, returning status Activated. A failing step shows a toast
 * and returns no result, while thrown exceptions are logged and handled.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;

using Acr.UserDialogs;

using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Connectivity;

using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ValidationRules;
using obsario.Model;
using obsario.Resources;

using telveTor.MvvmCross.Validator;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
	public partial class MyCardActivateAuthViewModel : MyCardActivateViewModel
	{
		private string password;
		private string confirmPassword;
		private string phoneNumber;

		public IValidationErrors PasswordErrors { get; set; }
		public string Password
		{
			get => password;
			set
			{
				if (password == value) return;
				password = value;
				RaisePropertyChanged(() => Password);
			}
		}

		public IValidationErrors ConfirmPasswordErrors { get; set; }
		public string ConfirmPassword
		{
			get => confirmPassword;
			set
			{
				if (confirmPassword == value) return;
				confirmPassword = value;
				RaisePropertyChanged(() => ConfirmPassword);
			}
		}

		public IValidationErrors PhoneNumberErrors { get; set; }
		public string PhoneNumber
		{
			get => phoneNumber;
			set
			{
				if (phoneNumber == value) return;
				phoneNumber = value;
				RaisePropertyChanged(() => PhoneNumber);
			}
		}

		/// <summary>
		/// The authentication fields are shown for non-physical cards, or for any card during
		/// reconfiguration.
		/// </summary>
		public bool DisplayAuthenticationInfos => CurrentCard.Type != "Physical" || IsReconfiguration;

		public virtual ICommand Save => new MvxAsyncCommand(onSaveAsync);

		/// <summary>
		/// The pattern allows only the listed characters, 1 to 30 of them; _IsPasswordValid raises
		/// the minimum to 6.
		/// </summary>
		[GeneratedRegex(@"^[a-zA-Z0-9äöüßÄÖÜ+\-*/ç%()=?!~#'"",;:$&àùòâôûáúó]{1,30}$")] // Matches "^[a-zA-Z0-9äöüßÄÖÜ+\-*/ç%()=?!~#'"",;:$&àùòâôûáúó]{1,30}$" regular expression
		private static partial Regex _PasswordRegex();

		/// <summary>
		/// A plus sign followed by 5 to 17 digits in total: "+33612345678" has 11 digits and
		/// passes, "+1234" has 4 and fails.
		/// </summary>
		[GeneratedRegex(@"^\+\d{1,3}\d{4,14}$")] // Matches "^\+\d{1,3}\d{4,14}$" regular expression
		private static partial Regex _PhoneNumberRegex();

		#region Implementation
		protected override void StartSafeAsync()
		{
			string headerKey = IsReconfiguration ? "CARD_3DS_CONFIGURATION_CHANGE_SHORT" : "ACTIVATE_MY_CARD";
			Title = appManager.Translate(headerKey);
			createValidationRules();
		}

		private void createValidationRules()
		{
			ClearAllValidation();

			// Both password fields carry the match and format checks and are linked to each other,
			// so a mismatch is reported on both.
			this.AddValidationFor(() => Password)
				.LinkTo(() => ConfirmPassword)
				.WithErrorProperty(() => PasswordErrors)
				.Required()
				.CustomValidation(value => Password == ConfirmPassword, appManager.Translate("PASSWORD_DONT_MATCH"))
				.CustomValidation(value => _IsPasswordValid(Password), appManager.Translate("FORMAT_INVALID"));

			this.AddValidationFor(() => ConfirmPassword)
				.LinkTo(() => Password)
				.WithErrorProperty(() => ConfirmPasswordErrors)
				.Required()
				.CustomValidation(value => Password == ConfirmPassword, appManager.Translate("PASSWORD_DONT_MATCH"))
				.CustomValidation(value => _IsPasswordValid(ConfirmPassword), appManager.Translate("FORMAT_INVALID"));

			// Required runs first, and the custom check also rejects blank input, input of 20 or
			// more characters and anything the phone pattern refuses.
			this.AddValidationFor(() => PhoneNumber)
				.WithErrorProperty(() => PhoneNumberErrors)
				.Required()
				.CustomValidation(value => !string.IsNullOrWhiteSpace(PhoneNumber) && PhoneNumber.Length < 20 && _PhoneNumberRegex().IsMatch(PhoneNumber), appManager.Translate("FORMAT_INVALID"));
		}

		private static bool _IsPasswordValid(string pass)
		{
			if (string.IsNullOrWhiteSpace(pass))
			{
				return false;
			}

			// "abc12" (5 characters) fails on length, while "abc123" passes if it matches the
			// pattern.
			var length = pass.Length;

			return length >= 6 && length <= 30 && _PasswordRegex().IsMatch(pass);
		}

		private async Task onSaveAsync()
		{
			EnableValidation();
			if (AllErrors.HasAnyRealError()) return;
			try
			{
				if (!ensureConnectivity()) return;

				// This flag is computed once and drives both the confirmation step and the later
				// activation call.
				bool isPhysicalFirstActivation = CurrentCard.Type == "Physical" && !IsReconfiguration;

				if (isPhysicalFirstActivation)
				{
					// If the user declines the confirmation, nothing is saved.
					if (!await ConfirmPhysicalCardActivationAsync(CurrentCard.Id, CurrentCard.ExternalId)) return;
				}

				using (userDialogs.Progress(new ProgressDialogConfig()
				{
					Title = string.Empty,
					AutoShow = true,
					IsDeterministic = false
				}))
				{
					// The authentication settings are saved before activation, so a failed save
					// leaves the card inactive.
					if (!await saveAuthenticationConfigurationAsync()) return;

					if (isPhysicalFirstActivation)
					{
						if (!await activateCardAsync()) return;
					}

					var navResult = new MyCardActivateViewModel.NavigationResult()
					{
						Result = ViewModelResult.Ok,
						CardStatus = "Activated"
					};

					ReturnResult(navResult);
				}
			}
			catch (Exception ex)
			{
				// Errors are logged first and then passed to HandleException.
				LogSelf();
				ex.HandleException(true);
			}
		}

		private bool ensureConnectivity()
		{
			if (this.connectivity.IsConnected)
			{
				return true;
			}

			UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.CommunicationFailure)
			{
				BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
				Duration = ToastConfig.DefaultDuration,
			});
			return false;
		}

		private async Task<bool> activateCardAsync()
		{
			var results = await MyCardApiClient.ActivateMyCardAsync(CurrentCard.Id);
			if (results.IsSuccess)
			{
				return true;
			}

			UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.InternalError)
			{
				BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
				Duration = ToastConfig.DefaultDuration,
			});
			return false;
		}

		private async Task<bool> saveAuthenticationConfigurationAsync()
		{
			// A card already Activated or Suspended, with internet use allowed and no 3-D Secure
			// alert, uses the reconfigure endpoint; every other card uses the save endpoint.
			bool isAlreadyActivatedWith3DSDisabled = CurrentCard.AllowInternet
				&& !CurrentCard.Has3DSecureAlert
				&& (CurrentCard.Status == "Activated" || CurrentCard.Status == "Suspended");

			AuthMethodCardResponse response;

			var request = new AuthMethodCardRequest
			{
				Password = Password,
				Phone = PhoneNumber,
			};

			if (isAlreadyActivatedWith3DSDisabled)
			{
				response = await MyCardApiClient.ReconfigureMyCardAuthenticationAsync(CurrentCard.Id, request);
			}
			else
			{
				response = await MyCardApiClient.SaveMyCardAuthenticationConfigurationAsync(CurrentCard.Id, request);
			}

			if (response.IsSuccess)
			{
				return true;
			}

			UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.InternalError)
			{
				BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
				Duration = ToastConfig.DefaultDuration,
			});
			return false;
		}
		#endregion
	}
}
