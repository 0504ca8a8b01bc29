// Stands in for MvvmCross.ViewModels.IMvxNotifyPropertyChanged and MvxNotifyPropertyChanged (with the
// main-thread helpers of its MvxMainThreadDispatchingObject base): property change notification,
// raised on the main thread through the registered IMvxMainThreadAsyncDispatcher.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public interface IMvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        void ShouldAlwaysRaiseInpcOnUserInterfaceThread(bool value);

        Task RaisePropertyChanged(string whichProperty);

        Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs);
    }

    public abstract class MvxNotifyPropertyChanged : IMvxNotifyPropertyChanged
    {
        private bool _shouldAlwaysRaiseInpcOnUserInterfaceThread = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool ShouldAlwaysRaiseInpcOnUserInterfaceThread()
        {
            return _shouldAlwaysRaiseInpcOnUserInterfaceThread;
        }

        public void ShouldAlwaysRaiseInpcOnUserInterfaceThread(bool value)
        {
            _shouldAlwaysRaiseInpcOnUserInterfaceThread = value;
        }

        public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            return RaisePropertyChanged(GetPropertyName(property));
        }

        public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
        {
            return RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));
        }

        /// <summary>
        /// An empty property name tells listeners that every property may have changed.
        /// </summary>
        public Task RaiseAllPropertiesChanged()
        {
            return RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// Unlike MvvmCross's version, this one does not first ask a registered IMvxInpcInterceptor
        /// whether to raise the change. It always raises it: through the main-thread dispatcher
        /// while the flag is true, otherwise at once on the calling thread.
        /// </summary>
        public Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            void raise() => PropertyChanged?.Invoke(this, changedArgs);

            if (ShouldAlwaysRaiseInpcOnUserInterfaceThread())
            {
                return InvokeOnMainThreadAsync(raise);
            }

            raise();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stores the value and raises the change only when it differs from the stored one.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void InvokeOnMainThread(Action action, bool maskExceptions = true)
        {
            InvokeOnMainThreadAsync(action, maskExceptions);
        }

        protected Task InvokeOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            var dispatcher = MainThreadDispatcher;
            if (dispatcher == null)
            {
                action();
                return Task.CompletedTask;
            }
            return dispatcher.ExecuteOnMainThreadAsync(action, maskExceptions);
        }

        protected Task InvokeOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
        {
            var dispatcher = MainThreadDispatcher;
            if (dispatcher == null)
            {
                return action();
            }
            return dispatcher.ExecuteOnMainThreadAsync(action, maskExceptions);
        }

        /// <summary>
        /// Before the setup has registered a dispatcher, actions run on the calling thread.
        /// </summary>
        private static IMvxMainThreadAsyncDispatcher MainThreadDispatcher
        {
            get
            {
                IMvxMainThreadAsyncDispatcher dispatcher = null;
                Mvx.IoCProvider?.TryResolve(out dispatcher);
                return dispatcher;
            }
        }

        internal static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            var body = property.Body;
            if (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }

            if (body is MemberExpression member && member.Member is PropertyInfo)
            {
                return member.Member.Name;
            }

            throw new ArgumentException("The expression must be a property access, like () => Property", nameof(property));
        }
    }
}
