/*
 * Callback signature passing an editable preference and a value of the given type.
 */
namespace telveTor.MvvmCross.Preference;

public delegate void OnValueChangeEventHandler<T, TValue>(T sender, TValue value) where T: IMvxEditablePreference;
