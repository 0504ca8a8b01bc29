/*
 * Validates registered view-model properties as they change. For creates or reuses one entry per
 * view model and property, keyed by hash code and name, and subscribes to PropertyChanged. When
 * enabled, each change revalidates the matching entry and every entry linked to it, writes results
 * to the entry's errors property and reports HasError flips through OnHasErrorChanged. It also
 * saves property values and later tells whether any differ. Validation starts disabled, so nothing
 * runs until Enabled is set to true.
 */
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace telveTor.MvvmCross.Validator
{
    public class ViewModelValidator : IViewModelValidator
    {
        public Action OnHasErrorChanged { get; set; }

        private Dictionary<string, object> savedState;

        private List<IValidationEntry> entries;
        private MvxNotifyPropertyChanged viewModel;
        private object locker = new object();

        private bool _Enabled;

        public ViewModelValidator(MvxNotifyPropertyChanged viewModel)
        {
            this.viewModel = viewModel;
            entries = new List<IValidationEntry>();

            this.viewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Ignored while disabled. The key is built like ValidationEntry.FullName, e.g. a change of
        /// Password on a view model with hash 12345 gives "12345.Password". That validates the
        /// Password entry, then each entry whose LinkedTo contains the key, such as a confirmation
        /// field.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!_Enabled)
            {
                return;
            }

            var fullName = sender.GetHashCode().ToString() + "." + e.PropertyName;

            var entry = entries.FirstOrDefault(ent => ent.FullName == fullName);
            if (entry != null)
            {
                validateEntry(entry);
            }

            // validate linked entries
            foreach (var item in entries.Where(ent => ent.LinkedTo.Any(l => l == fullName)))
            {
                validateEntry(item);
            }
        }

        private bool _previousHasError;
        /// <summary>
        /// Writes the entry's current errors, or null when it has none, into its errors property
        /// and raises that property's change unless silent. _previousHasError keeps the last
        /// reported HasError, so OnHasErrorChanged fires only on a flip, e.g. the first failing
        /// entry after none; it is only updated while a callback is set.
        /// </summary>
        private void raiseErrorPropertyChanded(IValidationEntry entry, bool silent = false)
        {
            if (entry.ErrorProperty != null)
            {
                entry.ErrorProperty.SetValue(entry.ErrorViewModel, ErrorsFor(entry.FullName));

                if (!silent)
                {
                    entry.ErrorViewModel.RaisePropertyChanged(entry.ErrorProperty.Name);
                }
            }

            if (OnHasErrorChanged != null)
            {
                if (_previousHasError != HasError)
                {
                    _previousHasError = !_previousHasError;
                    OnHasErrorChanged();
                }
            }
        }

        /// <summary>
        /// Reads the value once and runs every rule, so several failures can be listed together;
        /// the order of Errors follows Rules.
        /// </summary>
        private void validateEntry(IValidationEntry entry)
        {
            entry.Errors.Clear();
            var value = entry.Selector();

            foreach (var rule in entry.Rules)
            {
                if (!rule.Validate(value))
                {
                    entry.Errors.Add(rule);
                }
            }

            raiseErrorPropertyChanded(entry);
        }

        /// <summary>
        /// Under the lock, when disabled every entry's errors are cleared and notified; otherwise
        /// each entry is revalidated.
        /// </summary>
        private void validateAllEntries()
        {
            lock (locker)
            {
                foreach (var entry in entries)
                {
                    if (!_Enabled)
                    {
                        entry.Errors.Clear();
                        raiseErrorPropertyChanded(entry);
                    }
                    else
                    {
                        validateEntry(entry);
                    }
                }
            }
        }

        /// <summary>
        /// A null string reads as empty, so null and "" compare equal when checking for changes.
        /// </summary>
        private object getStateValue(IValidationEntry entry)
        {
            var value = entry.Selector();
            if (value == null)
            {
                if (entry.Property.PropertyType == typeof(string))
                {
                    return string.Empty;
                }
            }
            return value;
        }

        /// <summary>
        /// Stores each entry's current value by FullName, replacing any earlier snapshot.
        /// </summary>
        private void saveState()
        {
            savedState = new Dictionary<string, object>();
            lock (locker)
            {
                foreach (var entry in entries)
                {
                    if (!savedState.ContainsKey(entry.FullName))
                    {
                        savedState.Add(entry.FullName, getStateValue(entry));
                    }
                }
            }
        }

        /// <summary>
        /// False when no snapshot exists; true when an entry's value differs from its saved one
        /// under Object.Equals, or when an entry was added after saving.
        /// </summary>
        private bool isStatechanged()
        {
            if (savedState == null)
            {
                return false;
            }

            foreach (var item in entries)
            {
                if (savedState.ContainsKey(item.FullName))
                {
                    if (!Object.Equals(getStateValue(item), savedState[item.FullName]))
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        ///////////////////////
        /// PUBLIC METHODS
        ///////////////////////

        public IValidationEntry For<T>(Expression<Func<T>> property)
        {
            // Takes a property access such as () => Email and registers it on this validator's own
            // view model.
            return For(((property.Body as MemberExpression).Member as PropertyInfo));
        }

        public IValidationEntry For(string propertyName)
        {
            // Looks the property up by name on the view model's runtime type.
            return For(viewModel.GetType().GetRuntimeProperty(propertyName));
        }

        public IValidationEntry For(PropertyInfo pInfo)
        {
            return For(this.viewModel, pInfo);
        }

        public IValidationEntry For<TViewModel, T>(TViewModel viewModel, Expression<Func<TViewModel, T>> property)
            where TViewModel : MvxNotifyPropertyChanged
        {
            return For(viewModel, ((property.Body as MemberExpression).Member as PropertyInfo));
        }

        public IValidationEntry For(
            MvxNotifyPropertyChanged viewModel,
            PropertyInfo pInfo)
        {
            // A second view model is subscribed only once, when it has no entries yet; this view
            // model was subscribed in the constructor.
            if (viewModel != this.viewModel)
            {
                // see if not already registered
                if (!entries.Any(e => e.ViewModel == viewModel))
                {
                    viewModel.PropertyChanged += ViewModel_PropertyChanged;
                }
            }

            var viewModelKey = viewModel.GetHashCode().ToString();
            var entry = entries.FirstOrDefault(e => e.FullName == viewModelKey + "." + pInfo.Name);
            // An existing entry is returned as it is, so calling For twice for one property adds
            // rules to the same entry.
            if (entry == null)
            {
                // The getter is invoked at each read, so validation always sees the current value.
                Func<object> selector = () =>
                {
                    return pInfo.GetMethod.Invoke(viewModel, new object[0]);
                };

                entry = new ValidationEntry(viewModel, pInfo, () =>
                {
                    return selector();
                });

                lock (locker)
                {
                    entries.Add(entry);
                }
            }

            return entry;
        }

        /// <summary>
        /// Clears each entry's errors and writes null to its errors property without raising a
        /// change, then drops all entries and the snapshot.
        /// </summary>
        public void ClearAll()
        {
            lock (locker)
            {
                foreach (var item in entries)
                {
                    item.Errors.Clear();
                    raiseErrorPropertyChanded(item, true);
                }
                entries.Clear();

                ClearSavedState();
            }
        }

        /// <summary>
        /// Only entries that had errors are touched; each is cleared and notified.
        /// </summary>
        public void ClearErrors()
        {
            lock (locker)
            {
                foreach (var item in entries)
                {
                    if (item.Errors.Any())
                    {
                        item.Errors.Clear();

                        raiseErrorPropertyChanded(item);
                    }
                }
            }
        }

        public void ClearSavedState()
        {
            savedState = null;
        }

        /// <summary>
        /// Returns a fresh copy of the entry's errors, or null when the key is unknown or the entry
        /// has none.
        /// </summary>
        public IValidationErrors ErrorsFor(string fullName)
        {
            var entry = entries.FirstOrDefault(ent => ent.FullName == fullName);
            if (entry != null && entry.Errors.Any())
            {
                return new ValidationErrors(entry.Errors);
            }
            else
            {
                return null;
            }
        }

        public bool Enabled
        {
            get
            {
                return _Enabled;
            }
            // Setting the current value does nothing; turning validation off clears and notifies
            // entries with errors, and turning it on validates every entry at once.
            set
            {
                if (_Enabled != value)
                {
                    _Enabled = value;
                    if (!_Enabled)
                    {
                        // reset all error
                        lock (locker)
                        {
                            foreach (var item in entries)
                            {
                                if (item.Errors.Any())
                                {
                                    item.Errors.Clear();

                                    raiseErrorPropertyChanded(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        // validate all
                        validateAllEntries();
                    }
                }
            }
        }

        public bool HasError
        {
            get
            {
                return entries.Any(e => e.Errors.Any());
            }
        }

        /// <summary>
        /// Lists entries, not rules, that currently have errors.
        /// </summary>
        public List<IValidationEntry> AllErrors
        {
            get
            {
                return entries.Where(e => e.Errors.Any()).ToList();
            }
        }

        public bool IsSateChanged
        {
            get
            {
                return isStatechanged();
            }
        }

        public void SaveState()
        {
            saveState();
        }

        /// <summary>
        /// True between SaveState and ClearSavedState or ClearAll.
        /// </summary>
        public bool IsSateSaved
        {
            get
            {
                return savedState != null;
            }
        }
    }
}
