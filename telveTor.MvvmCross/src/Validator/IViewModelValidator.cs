/*
 * Contract for validating a view model. The For overloads return a validation entry chosen by
 * property info, property name or property expression, optionally on a given view model. Other
 * members expose the entries with errors, an enable switch, a callback for error-state changes,
 * and saved-state tracking with clear operations.
 */
namespace telveTor.MvvmCross.Validator;

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using global::MvvmCross.ViewModels;

public interface IViewModelValidator
{
    List<IValidationEntry> AllErrors { get; }

    bool Enabled { get; set; }

    bool HasError { get; }

    IValidationErrors? ErrorsFor(string? propertyName);

    IValidationEntry For(PropertyInfo pInfo);

    IValidationEntry For<T>(Expression<Func<T>> property);

    IValidationEntry For(string propertyName);

    IValidationEntry For<TViewModel, T>(TViewModel viewModel, Expression<Func<TViewModel, T>> property) where TViewModel: MvxNotifyPropertyChanged;

    Action? OnHasErrorChanged { get; set; }

    bool IsSateChanged { get; }

    bool IsSateSaved { get; }

    void SaveState();

    void ClearErrors();

    void ClearSavedState();

    void ClearAll();
}
