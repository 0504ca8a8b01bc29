/*
 * Describes one validated property: the view model and property it targets, a selector that reads
 * the current value, the rules to check and an Errors list of rules. The fluent methods return an
 * entry, so calls can be chained to name a property that receives errors, possibly on another view
 * model, and to link other properties by name.
 */
namespace telveTor.MvvmCross.Validator;

using global::MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

public interface IValidationEntry
{
    MvxNotifyPropertyChanged ViewModel { get; }

    PropertyInfo Property { get; }

    string PropertyName { get; }

    string? FullName { get; }

    Func<object?> Selector { get; }

    List<IValidationRule> Rules { get; }

    void AddRule(IValidationRule rule);

    List<IValidationRule> Errors { get; }

    IValidationEntry WithErrorProperty(Expression<Func<IValidationErrors>> errorProperty);

    IValidationEntry WithErrorProperty<T>(T viewModel, Expression<Func<T, IValidationErrors?>> errorProperty) where T : MvxNotifyPropertyChanged;

    PropertyInfo? ErrorProperty { get; }

    MvxNotifyPropertyChanged? ErrorViewModel { get; }

    List<string> LinkedTo { get; }

    IValidationEntry LinkTo<T>(Expression<Func<T>> property);

    IValidationEntry LinkTo<TViewModel, T>(TViewModel viewModel, Expression<Func<TViewModel, T>> property) where TViewModel: MvxNotifyPropertyChanged;
}
