// Stands in for MvvmCross.Commands: IMvxCommand, IMvxAsyncCommand, MvxCommandBase, MvxCommand,
// MvxCommand<T>, MvxAsyncCommandBase, MvxAsyncCommand and MvxAsyncCommand<T>.
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Base;

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        void RaiseCanExecuteChanged();

        void Execute();

        bool CanExecute();
    }

    /// <summary>
    /// Lacks the Cancel member of MvvmCross's IMvxAsyncCommand, and the commands here have no
    /// constructors that take a CancellationToken.
    /// </summary>
    public interface IMvxAsyncCommand : IMvxCommand
    {
        Task ExecuteAsync(object parameter = null);
    }

    public abstract class MvxCommandBase
    {
        /// <summary>
        /// A plain event holds its listeners strongly, whereas MvvmCross routes subscriptions
        /// through an IMvxCommandHelper that by default keeps weak references.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Listeners (bound controls) are told on the main thread.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            void raise() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

            IMvxMainThreadAsyncDispatcher dispatcher = null;
            if (Mvx.IoCProvider?.TryResolve(out dispatcher) == true)
            {
                dispatcher.ExecuteOnMainThreadAsync(raise);
            }
            else
            {
                raise();
            }
        }

        /// <summary>
        /// A parameter of another type than T (null for a value type included) is taken as default(T).
        /// </summary>
        protected static T Cast<T>(object parameter)
        {
            // MvvmCross's typed commands cast the parameter instead, converting it with
            // Convert.ChangeType for a value type, so a value it cannot convert throws rather than
            // turning into default(T).
            return parameter is T typed ? typed : default(T);
        }
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public bool CanExecute() => CanExecute(null);

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                _execute();
            }
        }

        public void Execute() => Execute(null);
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(Cast<T>(parameter));

        public bool CanExecute() => CanExecute(null);

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                _execute(Cast<T>(parameter));
            }
        }

        public void Execute() => Execute(null);
    }

    /// <summary>
    /// While a run is going on (and concurrent runs are not allowed) the command cannot execute.
    /// </summary>
    public abstract class MvxAsyncCommandBase : MvxCommandBase
    {
        private readonly bool _allowConcurrentExecutions;
        private int _running;

        protected MvxAsyncCommandBase(bool allowConcurrentExecutions)
        {
            _allowConcurrentExecutions = allowConcurrentExecutions;
        }

        public bool IsRunning => _running > 0;

        public bool CanExecute(object parameter)
        {
            return (_allowConcurrentExecutions || !IsRunning) && CanExecuteImpl(parameter);
        }

        public bool CanExecute() => CanExecute(null);

        public void Execute(object parameter)
        {
            _ = ExecuteAsync(parameter);
        }

        public void Execute() => Execute(null);

        public async Task ExecuteAsync(object parameter = null)
        {
            if (!CanExecute(parameter))
            {
                return;
            }

            System.Threading.Interlocked.Increment(ref _running);
            RaiseCanExecuteChanged();
            try
            {
                await ExecuteAsyncImpl(parameter);
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref _running);
                RaiseCanExecuteChanged();
            }
        }

        protected abstract bool CanExecuteImpl(object parameter);

        protected abstract Task ExecuteAsyncImpl(object parameter);
    }

    public class MvxAsyncCommand : MvxAsyncCommandBase, IMvxAsyncCommand
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// For an action that answers whether it did its work; the answer is not used by the command.
        /// </summary>
        public MvxAsyncCommand(Func<Task<bool>> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : this((Func<Task>)execute, canExecute, allowConcurrentExecutions)
        {
        }

        protected override bool CanExecuteImpl(object parameter) => _canExecute == null || _canExecute();

        protected override Task ExecuteAsyncImpl(object parameter) => _execute();
    }

    public class MvxAsyncCommand<T> : MvxAsyncCommandBase, IMvxAsyncCommand
    {
        private readonly Func<T, Task> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        protected override bool CanExecuteImpl(object parameter) => _canExecute == null || _canExecute(Cast<T>(parameter));

        protected override Task ExecuteAsyncImpl(object parameter) => _execute(Cast<T>(parameter));
    }
}
