/*
 * Builds ICommand objects from delegates. The non-generic form either ignores the command
 * parameter (the Func<bool>/Action overloads) or passes it through as object. DelegateCommand<T>
 * casts the parameter to T before calling typed delegates. Execute and CanExecute go straight to
 * the stored delegates with no extra checks.
 */
namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    using System;
    using System.Windows.Input;

    public class
        DelegateCommand : ICommand
    {
        #region Fields

        private readonly Func<object, bool> _canExecute;

        private readonly Action<object> _execute;

        #endregion

        #region Constructors

        private DelegateCommand(Func<bool> canExecute, Action execute)
        {
            #region Parameter validation

            if (canExecute == null ||
                execute == null)
            {
                throw new ArgumentNullException();
            }

            #endregion

            // Wrapping the delegates into object-taking lambdas lets both constructors share the
            // same fields and ICommand members.
            _canExecute = _ => canExecute();
            _execute = _ => execute();
        }

        /// <summary>
        /// Protected so that DelegateCommand&lt;T&gt; can supply its casting lambdas.
        /// </summary>
        protected DelegateCommand(Func<object, bool> canExecute, Action<object> execute)
        {
            #region Parameter validation

            if (canExecute == null ||
                execute == null)
            {
                throw new ArgumentNullException();
            }

            #endregion

            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion

        #region Statics

        public static ICommand Create(Action execute)
        {
            // Without a predicate, the command can always execute.
            return new DelegateCommand(() => true, execute);
        }

        public static ICommand Create(Func<bool> canExecute, Action execute)
        {
            return new DelegateCommand(canExecute, execute);
        }

        public static DelegateCommand<T> Create<T>(Action<T> execute) where T : class
        {
            return new DelegateCommand<T>(execute);
        }

        public static DelegateCommand<T> Create<T>(Func<T, bool> canExecute, Action<T> execute) where T : class
        {
            return new DelegateCommand<T>(canExecute, execute);
        }

        #endregion

        #region Public Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Virtual Methods

        public virtual void OnCanExecuteChanged()
        {
            // Copied to a local so that the null check and the call see the same delegate.
            EventHandler handler = CanExecuteChanged;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Explicit ICommand Implementations

        bool ICommand.CanExecute(object arg)
        {
            return _canExecute(arg);
        }

        void ICommand.Execute(object arg)
        {
            _execute(arg);
        }

        #endregion
    }

    public class
        DelegateCommand<T> : DelegateCommand
    {
        #region Constructors

        /// <summary>
        /// The cast (T)o throws InvalidCastException when the parameter is not a T; with the class
        /// constraint that Create&lt;T&gt; imposes, a null parameter reaches the delegates as null.
        /// </summary>
        public DelegateCommand(Action<T> execute) : base(_ => true, o => execute((T) o))
        {
        }

        public DelegateCommand(Func<T, bool> canExecute, Action<T> execute)
            : base(o => canExecute((T) o), o => execute((T) o))
        {
        }

        #endregion

        #region Public Methods

        public bool CanExecute(T arg)
        {
            // Goes through the explicit ICommand member, and so through the casting lambda.
            return ((ICommand) this).CanExecute(arg);
        }

        private void Execute(T arg)
        {
            ((ICommand) this).Execute(arg);
        }

        #endregion
    }
}
