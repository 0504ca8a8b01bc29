/*
 * Per-property validation record that the validator creates and keeps. It holds the property, a
 * selector that reads its value, the ordered rules and the subset that last failed. It also holds
 * keys of other properties whose changes must revalidate it and an optional property that receives
 * its errors. The fluent methods return the same entry so rules and links chain.
 */
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace telveTor.MvvmCross.Validator
{
    internal class ValidationEntry : IValidationEntry
    {
        /// <summary>
        /// Key made of the view model's hash code and the property name, e.g. "12345.Email"; the
        /// validator builds the same format from change events to find the entry.
        /// </summary>
        public string FullName
        {
            get
            {
                // get a unique fullName
                return ViewModel.GetHashCode().ToString() + "." + PropertyName;
            }
        }

        public MvxNotifyPropertyChanged ViewModel
        {
            get; private set;
        }

        public PropertyInfo ErrorProperty
        {
            get; private set;
        }

        public MvxNotifyPropertyChanged ErrorViewModel
        {
            get; private set;
        }
        public string PropertyName
        {
            get; private set;
        }

        public PropertyInfo Property
        {
            get; private set;
        }

        public Func<object> Selector
        {
            get; private set;
        }

        public List<IValidationRule> Rules
        {
            get; private set;
        }

        /// <summary>
        /// Rules that failed on the last run; the validator clears and refills it.
        /// </summary>
        public List<IValidationRule> Errors
        {
            get; private set;
        }

        public List<string> LinkedTo
        {
            get; private set;
        }

        internal ValidationEntry(
            MvxNotifyPropertyChanged viewModel,
            PropertyInfo property,
            Func<object> selector)
        {
            LinkedTo = new List<string>();

            ViewModel = viewModel;
            Property = property;
            PropertyName = property.Name;
            Selector = selector;

            Rules = new List<IValidationRule>();
            Errors = new List<IValidationRule>();
        }

        public void AddRule(IValidationRule rule)
        {
            Rules.Add(rule);
        }

        /// <summary>
        /// Adds the key of a property on this entry's own view model; when that property changes,
        /// this entry is revalidated too.
        /// </summary>
        public IValidationEntry LinkTo<T>(Expression<Func<T>> property)
        {
            LinkedTo.Add(
                (ViewModel.GetHashCode().ToString()) + "." + ((property.Body as MemberExpression).Member as PropertyInfo).Name
                );

            return this;
        }

        public IValidationEntry LinkTo<TViewModel, T>(TViewModel viewModel, Expression<Func<TViewModel, T>> property)
            where TViewModel : MvxNotifyPropertyChanged
        {
            LinkedTo.Add(
                (viewModel.GetHashCode().ToString()) + "." + ((property.Body as MemberExpression).Member as PropertyInfo).Name
                );

            return this;
        }

        /// <summary>
        /// The errors property is written with the current errors, or null, after each validation
        /// of this entry; this overload targets the entry's own view model.
        /// </summary>
        public IValidationEntry WithErrorProperty(
            Expression<Func<IValidationErrors>> errorProperty
            )
        {
            ErrorViewModel = ViewModel;
            ErrorProperty = (errorProperty.Body as MemberExpression).Member as PropertyInfo;

            return this;
        }

        public IValidationEntry WithErrorProperty<T>(
            T viewModel,
            Expression<Func<T, IValidationErrors>> errorProperty
            )
            where T : MvxNotifyPropertyChanged
        {
            ErrorViewModel = viewModel;
            ErrorProperty = (errorProperty.Body as MemberExpression).Member as PropertyInfo;

            return this;
        }
    }
}
