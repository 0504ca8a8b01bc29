/*
 * Generic edit screen for one axis value of entity type T. Prepare resets state. StartSafeAsync
 * then loads the axis, registers validation, and either loads the existing entity or builds a new
 * one with defaults. It binds the parent combo when the axis has a parent axis, and snapshots
 * validation state last. Save validates, persists through the overridable OnSave, requests a sync
 * and returns the entity ID. Delete asks for confirmation only for stored entities. The second
 * namespace block holds the navigation parameter and result types for the list screen.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Input;

using MvvmCross.Navigation;
using telveTor.MvvmCross.Validator;

using ZendaNoFramework;

using obsario.Model;
using obsario.Provider;
using obsario.Model.Enum;
using obsario.Model.Filter;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ValidationRules;

using Acr.UserDialogs;
using MvvmCross.Commands;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
	public abstract class BaseAxeValeurEditViewModel<T> : BaseViewModel<BaseAxeValeurEditViewModel.NavigationParameter, BaseAxeValeurEditViewModel.NavigationResult> where T : AxeValeurModel, new()
	{
		/// <summary>
		/// The combo is built once here and kept for the view model's lifetime.
		/// </summary>
		protected BaseAxeValeurEditViewModel()
		{
			_ParentCombo = new AxeValeurCombo();
		}

		/// <summary>
		/// Validation is cleared and disabled, so a fresh start shows no errors until loading or
		/// saving enables it.
		/// </summary>
		public override void Prepare()
		{
			ClearAllValidation();
			DisableValidation();
			axeValeur = null;
			parentAxe = null;
		}

		protected abstract ConnectedUser connectedUser { get; }
		protected abstract obsario.Manager.IAppManager appManager { get; }
		protected abstract obsario.Manager.IAxeManager axeManager { get; }

		#region Binded Properties

		public IValidationErrors NameErrors { get; set; }

		public string Name
		{
			// Returns null until StartSafeAsync assigns an entity.
			get { return axeValeur?.Name; }
			set
			{
				axeValeur.Name = value;
				RaisePropertyChanged(() => Name);
			}
		}

		public IValidationErrors CodeErrors { get; set; }

		public string Code
		{
			get { return axeValeur?.Code; }
			set
			{
				axeValeur.Code = value;
				RaisePropertyChanged(() => Code);
			}
		}

		public bool ShowParent
		{
			// True only for a parent axis ID above zero, so both null and 0 hide the parent
			// section. This needs currentAxe to be loaded.
			get { return (currentAxe.ParentAxeID.HasValue ? currentAxe.ParentAxeID.Value > 0 : false); }
		}

		public string ParentAxeName
		{
			// The translated template's {{parent}} placeholder is replaced by the parent axis's
			// translated name. The result is empty when the axis has no parent.
			get { return parentAxe != null ? appManager.Translate("AXE_VALUE_PARENT").Replace("{{parent}}", appManager.Translate(parentAxe.TradCode)) : string.Empty; }
		}

		readonly AxeValeurCombo _ParentCombo;
		public AxeValeurCombo ParentCombo
		{
			get { return _ParentCombo; }
		}

		public virtual ICommand Save
		{
			get
			{
				// Each read of the property builds a new command object.
				return new MvxCommand(() =>
				{
					onSave();
				});
			}
		}

		public virtual ICommand Delete
		{
			get
			{
				return new MvxCommand(() =>
				{
					onDelete();
				});
			}
		}

		#endregion Binded Properties

		protected override void StartSafeAsync()
		{
			// First throws if the company has no axis with Param.AxeID. A null CompanyID is looked
			// up as 0.
			currentAxe = axeManager.GetAxes(connectedUser.CompanyID.GetValueOrDefault()).First(a => a.ID == Param.AxeID);

			Title = appManager.Translate(currentAxe.TradCode);

			//  Validations
			AddValidationFor(() => Code).Required()
				.WithErrorProperty(() => CodeErrors)
				.AddRule(new UniqueCodeRule(DC, Param?.AxeValeurID ?? 0, currentAxe.ID));

			AddValidationFor(() => Name).Required()
				.WithErrorProperty(() => NameErrors);

			AddValidationFor(ParentCombo, vm => vm.SelectedItem);

			// Runs after the base rules, so subclasses can add their own.
			OnCreateValidationRules();

			//  Chargement de l'entité
			if (Param != null && Param.AxeValeurID > 0)
			{
				axeValeur = axeManager.GetAxeValeur<T>(Param.AxeValeurID);
				// The stored name is replaced with the translation of TradCode.
				axeValeur.Name = appManager.Translate(axeValeur.TradCode);

				// Errors show at once for an existing entity. A new one stays unvalidated until
				// the first save.
				EnableValidation();
			}
			else
			{
				//  Nouvelle entité
				axeValeur = new T();
				axeValeur.AxeID = Param.AxeID;
				axeValeur.UniqueID = DC.Resolve<In2fContext>().NewGuid();
				// A new entry uses its fresh UniqueID as its translation code.
				axeValeur.TradCode = axeValeur.UniqueID;
				axeValeur.CreationDate = DateTime.Now.ToUniversalTime();
				axeValeur.CreationUserID = connectedUser.ID;

				// Runs after the defaults are set, so subclasses can adjust them.
				OnCreatingEntry();
			}

			//  Parentalité
			if (currentAxe.ParentAxeID.HasValue && currentAxe.ParentAxeID.Value > 0)
			{
				parentAxe = axeManager.GetAxes(connectedUser.CompanyID.GetValueOrDefault()).First(a => a.ID == currentAxe.ParentAxeID.Value);

				// The combo writes its selection into the entity's ParentAxeValeurID and lists
				// values of the parent axis.
				ParentCombo.For<T>(axeValeur, vm => vm.ParentAxeValeurID).SetAxe(parentAxe).SkipParentality(true);
				// A value is preselected only when the stored parent ID is above zero.
				if (axeValeur.ParentAxeValeurID.HasValue && axeValeur.ParentAxeValeurID.GetValueOrDefault() > 0)
					ParentCombo.SetSelectedAxeValeurID(axeValeur.ParentAxeValeurID.Value);
			}

			// Both calls run after the entity and the combo are ready, so the snapshot and the
			// bindings reflect the loaded data.
			SaveValidationState();
			RaiseAllPropertiesChanged();
		}

		protected virtual void OnCreatingEntry()
		{
		}

		protected virtual void OnCreateValidationRules()
		{
		}

		void onSave()
		{
			EnableValidation();

			// Any real validation error stops the save and keeps the screen open.
			if (AllErrors.HasAnyRealError())
				return;

			try
			{
				OnSave();
				RequestSync();

				ReturnResult(new BaseAxeValeurEditViewModel.NavigationResult { Result = ViewModelResult.Ok, AxeValeurID = axeValeur.ID });
			}
			catch (Exception ex)
			{
				// On failure ReturnResult is skipped, so the screen stays open after the exception
				// is handled.
				LogSelf();
				CoreHelper.HandleException(ex, true);
			}
		}

		protected virtual void OnSave()
		{
			axeManager.SaveAxeValeur(axeValeur, false);
		}

		void onDelete()
		{
			// An ID above zero marks a stored entity. An unsaved entry closes without
			// confirmation.
			if (axeValeur.ID > 0)
			{
				UserDialogs.Instance.Confirm(new ConfirmConfig
				{
					CancelText = appManager.Translate("CANCEL"),
					OkText = appManager.Translate("DELETE"),
					Message = appManager.Translate("AXE_VALUE_DELETE_MESSAGE_2").Replace("{{name}}", Name),
					OnAction = (r) =>
					{
						// r is true only when the user picks the OK (delete) button.
						if (r)
						{
							delete();
						}
					}
				});
			}
			else
			{
				Close(this);
			}
		}

		void delete()
		{
			try
			{
				axeManager.Delete(new AxeValeurIDModel() { ID = axeValeur.ID });
				RequestSync();

				// Returns Delete with the removed ID so the caller can update its list.
				ReturnResult(new BaseAxeValeurEditViewModel.NavigationResult { Result = ViewModelResult.Delete, AxeValeurID = axeValeur.ID });
			}
			catch (Exception ex)
			{
				LogSelf();
				CoreHelper.HandleException(ex, true);
			}
		}

		AxeModel currentAxe, parentAxe;
		protected T axeValeur;

		/// <summary>
		/// Resolves the managers from the container once. It also translates its error message
		/// once, at construction.
		/// </summary>
		class UniqueCodeRule : IValidationRule
		{
			readonly Manager.IAxeManager axeManager;
			readonly int axeValeurID;
			readonly int axeID;
			public UniqueCodeRule(ZendaNoFramework.IDCContainer container, int axeValeurID, int axeID)
			{
				this.DC = container;
				this.Message = DC.Resolve<Manager.IAppManager>().Translate("AXE_VALUE_ERROR_CODE_NOT_UNIQUE");

				this.axeManager = DC.Resolve<Manager.IAxeManager>();
				this.axeValeurID = axeValeurID;
				this.axeID = axeID;
			}
			IDCContainer DC { get; set; }

			public string Message { get; private set; }

			public bool Validate(object value)
			{
				// The validated value is cast to string, and IsCodeUnique decides whether the code
				// is unique for this axis and entity.
				return axeManager.IsCodeUnique(axeID, axeValeurID, (string)value);
			}
		}
	}
}
namespace obsario.Mobile.Core.ViewModels.Referentiels
{
	/// <summary>
	/// Static holder for the list screen's navigation types, which AbsBaseAxeValeurListViewModel
	/// uses as its generic arguments.
	/// </summary>
	public static class BaseAxeValeurListViewModel
	{
		public class NavigationParameter
		{
			public NavigationParameter()
			{
			}

			public string messageId { get; set; }

			public int AxeID { get; set; }
			public bool SelectionMode { get; set; }
			public int ParentAxeValeurID { get; set; }
			public List<CoreHelper.RenvedorApiResult> AxeValueFilter { get; set; }
			public bool NeedRequestFilterValues { get; set; }
			public bool HasFilterValues { get; set; }
			public List<string> ParentsAxesValue { get; set; }
			public bool ShowEmptyItem { get; set; }
			public bool FromExpense { get; set; }
			public bool SkipParentality { get; set; }
			public string ExpenseDate { get; set; }
			public string CodeStartWithCacheKey { get; set; }
		}

		public class NavigationResult
		{
			public NavigationResult()
			{
			}

			public ViewModelResult Result { get; set; }
			public int AxeValeurID { get; set; }
		}
	}
}
