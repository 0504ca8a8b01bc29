/*
 * Defines settings-screen preference objects built on MvvmCross change notification. MvxPreference
 * holds the shared Title, Summary and Visible fields. MvxEditablePreference<T> adds a typed value
 * whose setter first asks CanChangeValue, then stores the value, raises PropertyChanged and calls
 * both change callbacks. The boolean, integer, list and string kinds fix T and add their own
 * settings. MvxPreferenceGroup keeps an ordered child list that MvxPreferenceCategory enumerates
 * as IMvxPreference.
 */
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace telveTor.MvvmCross.Preference
{
    public interface IMvxEditablePreference : IMvxPreference
    {
        object Value { get; }

        System.Type ValueType { get; }

        void SetValue(object value);

        OnValueChangeEventHandler<IMvxEditablePreference, object> OnValueChanged { get; set; }
    }

    /// <summary>
    /// Typed preference value that also exposes itself untyped through IMvxEditablePreference, so
    /// generic code can read, set and watch any kind without knowing T.
    /// </summary>
    public abstract class MvxEditablePreference<T> : MvxPreference, IMvxEditablePreference
    {
        public Type ValueType
        {
            get
            {
                return typeof(T);
            }
        }

        private T _Value;

        public T Value
        {
            get
            {
                return _Value;
            }

            set
            {
                // A null CanChangeValue gives null, not false, so the value is accepted; only an
                // explicit false vetoes it, and then no notification or callback fires.
                if (CanChangeValue?.Invoke(this, value) == false)
                {
                    return;
                }

                // No equality check: assigning the same value still raises PropertyChanged and
                // both callbacks.
                _Value = value;
                RaisePropertyChanged(() => Value);
                // The typed OnValueChanged is invoked, then the interface OnValueChanged, which is
                // stored separately.
                OnValueChanged?.Invoke(this, Value);
                ((IMvxEditablePreference)this).OnValueChanged?.Invoke(this, Value);
            }
        }

        /// <summary>
        /// Typed callback; the interface callback on the next line is a separate slot, so a handler
        /// set through one is not seen through the other.
        /// </summary>
        public OnValueChangeEventHandler<MvxEditablePreference<T>, T> OnValueChanged { get; set; }
        OnValueChangeEventHandler<IMvxEditablePreference, object> IMvxEditablePreference.OnValueChanged { get; set; }

        public Func<MvxEditablePreference<T>, T, bool> CanChangeValue { get; set; }

        object IMvxEditablePreference.Value
        {
            get
            {
                return _Value;
            }
        }

        /// <summary>
        /// Untyped entry point: casts to T and goes through the Value setter, so the veto and
        /// notifications still apply; an object of another type throws InvalidCastException.
        /// </summary>
        public void SetValue(object value)
        {
            Value = (T)value;
        }
    }

    public class MvxActionPreference : MvxPreference
    {
        public Action Action { get; set; }
    }

    public class MvxBooleanPreference : MvxEditablePreference<bool>
    {
    }

    /// <summary>
    /// Min and Max default to 0 and 100; nothing here clamps Value to them.
    /// </summary>
    public class MvxIntegerPreference : MvxEditablePreference<int>
    {
        public int Min { get; set; } = 0;
        public int Max { get; set; } = 100;

        /// <summary>
        /// Turns a value into display text; by default 42 shows as "42".
        /// </summary>
        public Func<int, string> ValueSelector { get; set; } = i => i.ToString();
    }

    public class ListPreferenceItem
    {
        public string Title { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Takes the value first and the title second.
        /// </summary>
        public ListPreferenceItem(string value, string title)
        {
            Value = value;
            Title = title;
        }
    }

    public class MvxListPreference : MvxEditablePreference<String>
    {
        public MvxListPreference()
        {
            _Choices = new List<ListPreferenceItem>();
        }

        private List<ListPreferenceItem> _Choices;

        /// <summary>
        /// Get-only: callers fill the list created in the constructor rather than replacing it.
        /// </summary>
        public List<ListPreferenceItem> Choices
        {
            get
            {
                return _Choices;
            }
        }
    }

    /// <summary>
    /// Base for all preferences; each setter stores the value and raises PropertyChanged for that
    /// property without comparing old and new values.
    /// </summary>
    public class MvxPreference : MvxNotifyPropertyChanged, IMvxPreference
    {
        private String _Title = String.Empty;

        public String Title
        {
            get
            {
                return _Title;
            }

            set
            {
                _Title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private String _Summary = String.Empty;

        public String Summary
        {
            get
            {
                return _Summary;
            }

            set
            {
                _Summary = value;
                RaisePropertyChanged(() => Summary);
            }
        }

        private bool _Visible = true;

        public bool Visible
        {
            get
            {
                return _Visible;
            }

            set
            {
                _Visible = value;
                RaisePropertyChanged(() => Visible);
            }
        }
    }

    public class MvxPreferenceCategory : MvxPreferenceGroup
    {
        /// <summary>
        /// Lazily casts each item of a non-generic enumerator as it is reached.
        /// </summary>
        IEnumerator<T> Cast<T>(System.Collections.IEnumerator iterator)
        {
            while (iterator.MoveNext())
            {
                yield return (T)iterator.Current;
            }
        }

        /// <summary>
        /// Hides the group's GetEnumerator with new, so which one runs depends on the static type
        /// the caller holds.
        /// </summary>
        new public IEnumerator<IMvxPreference> GetEnumerator()
        {
            return Cast<IMvxPreference>(base.GetEnumerator());
        }

        /// <summary>
        /// Overload that accepts only editable preferences and forwards them to the group's list.
        /// </summary>
        public void AddPreference(IMvxEditablePreference preference)
        {
            base.AddPreference(preference);
        }
    }

    /// <summary>
    /// Holds child preferences in insertion order; AddPreference, AddPreferences and
    /// ClearPreferences edit the list, and enumeration walks it.
    /// </summary>
    public class MvxPreferenceGroup : MvxPreference, IMvxPreferenceGroup
    {
        List<IMvxPreference> childs = new List<IMvxPreference>();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<IMvxPreference> GetEnumerator()
        {
            return childs.GetEnumerator();
        }

        public void AddPreference(IMvxPreference preference)
        {
            childs.Add(preference);
        }

        public void ClearPreferences()
        {
            childs.Clear();
        }

        public void AddPreferences(IEnumerable<IMvxPreference> preferences)
        {
            childs.AddRange(preferences);
        }
    }

    public class MvxStringPreference : MvxEditablePreference<String>
    {
    }
}
