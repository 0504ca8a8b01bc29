/*
 * Base view model that owns a lazily created validator and exposes its state. The first access to
 * Validator builds it over this instance and wires its error-state callback to raise HasError and
 * call OnHasErrorChanged. Subclasses register entries with AddValidationFor, and validation stays
 * off until EnableValidation is called.
 */
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace telveTor.MvvmCross.Validator
{
    public abstract class MvxValidationViewModel : MvxViewModel
    {
        private IViewModelValidator _Validator;

        /// <summary>
        /// Called when an error changed was detected
        /// </summary>
        protected virtual void OnHasErrorChanged()
        {

        }

        /// <summary>
        /// HasError, AllErrors and IsStateChanged all go through this getter, so reading them also
        /// creates the validator.
        /// </summary>
        private IViewModelValidator Validator
        {
            get
            {
                if (_Validator == null)
                {
                    _Validator = new ViewModelValidator(this);
                    _Validator.OnHasErrorChanged = () =>
                    {
                        RaisePropertyChanged(() => HasError);
                        OnHasErrorChanged();
                    };
                }
                return _Validator;
            }
        }

        protected IValidationEntry AddValidationFor<T>(Expression<Func<T>> property)
        {
            return Validator.For<T>(property);
        }

        /// <summary>
        /// Registers a property of another view model; the validator subscribes to that view
        /// model's changes.
        /// </summary>
        protected IValidationEntry AddValidationFor<TViewModel, T>(TViewModel viewModel, Expression<Func<TViewModel, T>> property)
            where TViewModel : MvxNotifyPropertyChanged
        {
            return Validator.For<TViewModel, T>(viewModel, property);
        }

        public bool HasError
        {
            get
            {
                return Validator.HasError;
            }
        }

        public List<IValidationEntry> AllErrors
        {
            get
            {
                return Validator.AllErrors;
            }
        }

        protected void EnableValidation()
        {
            Validator.Enabled = true;
        }

        protected void DisableValidation()
        {
            Validator.Enabled = false;
        }

        public bool IsStateChanged
        {
            get
            {
                return Validator.IsSateChanged;
            }
        }

        protected void SaveValidationState()
        {
            Validator.SaveState();
        }

        /// <summary>
        /// Checks the field directly so the validator is not created just to answer.
        /// </summary>
        protected bool IsValidatorUsed
        {
            get
            {
                return _Validator != null;
            }
        }

        protected bool IsStateSaved
        {
            get
            {
                return IsValidatorUsed && _Validator.IsSateSaved;
            }
        }

        /// <summary>
        /// On start, an existing validator's errors and saved state are reset and HasError is
        /// raised again; entries and rules are kept.
        /// </summary>
        public override void Start()
        {
            base.Start();
            if (_Validator != null)
            {
                _Validator.ClearErrors();
                _Validator.ClearSavedState();
                RaisePropertyChanged(() => HasError);
            }
        }

        /// <summary>
        /// Removes every entry as well, so AddValidationFor must be called again before anything is
        /// validated.
        /// </summary>
        protected void ClearAllValidation()
        {
            if (_Validator != null)
            {
                _Validator.ClearAll();
            }
        }
    }
}
