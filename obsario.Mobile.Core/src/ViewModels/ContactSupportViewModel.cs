/*
 * Form for a support or advice message, opened for a result. The caller passes a title, a hint and
 * the kind of subject, and the user types a message. Sending returns a subject composed from the
 * user and company names, together with the typed message. Validation stays off until the first
 * send, so an empty form shows no errors.
 */
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ValidationRules;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;
using telveTor.MvvmCross.Validator;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Input;

namespace obsario.Mobile.Core.ViewModels
{
    public class ContactSupportViewModel : BaseViewModel<ContactSupportViewModel.NavigationParameter, ContactSupportViewModel.NavigationResult>
    {

        public enum MailObjectType { Support, Advice }
        public class NavigationResult
        {

            public string Message { get; set; }

            public string Object { get; set; }
        }

        public class NavigationParameter
        {
            public string messageId { get; set; }

            public string Title { get; set; }

            public string Hint { get; set; }

            public MailObjectType MailObjectType { get; set; }
        }

		public string Hint { get; set; }

		public IValidationErrors ObjectErrors { get; set; }

		private string obj = string.Empty;

		public string Object
		{
			get => this.obj;
			set
			{
				this.obj = value;
				this.RaisePropertyChanged(() => this.Object);
			}
		}

		public bool ShowObject { get; set; } = false;

		public IValidationErrors MessageErrors { get; set; }

		private string message = string.Empty;

		public string Message
		{
			get => this.message;
			set
			{
				this.message = value;
				this.RaisePropertyChanged(() => this.Message);
			}
		}
		
		/// <summary>
		/// A new command object is created each time this property is read.
		/// </summary>
		public ICommand SendMessage { get {  return new MvvmCross.Commands.MvxCommand(this.sendMessage); } }

		/// <summary>
		/// Validation is cleared and disabled so the fresh form shows no errors, and both fields
		/// start as null.
		/// </summary>
		public override void Prepare()
		{
			ClearAllValidation();
			DisableValidation();

			Object = null;
			Message = null;
		}

		protected override void StartSafeAsync()
		{
			this.Title = this.Param.Title;
			this.Hint = this.Param.Hint;

			// Only Message has a Required rule. Object has none, and ShowObject stays false.
			this.AddValidationFor(() => this.Message).WithErrorProperty(() => this.MessageErrors).Required();
		}

		private void sendMessage()
		{
            // Validation is turned on at the first send, so errors appear only after the user
            // tries to send. Anything HasAnyRealError reports stops the send without returning a
            // result.
            EnableValidation();
            if (ValidationRules.WarnExtension.HasAnyRealError(AllErrors))
                return;

            ConnectedUser user = DC.Resolve<ConnectedUser>();

			

            // The subject uses the advice format when Param.MailObjectType is Advice and the
            // support format otherwise, filled with the user's display name and the company name.
            // The Object property typed by the user is not used.
            this.ReturnResult(new NavigationResult
            {
                Object = (this.Param.MailObjectType == MailObjectType.Advice ? String.Format(MobileStrings.MESSAGE_ADVICE_OBJECT, user.DisplayName(), CoreHelper.Context.Me.Company.Name) : String.Format(MobileStrings.MESSAGE_SUPPORT_OBJECT, user.DisplayName(), CoreHelper.Context.Me.Company.Name)),
                Message = Message,
            });
    
		}
	}
}
