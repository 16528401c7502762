/*
 * ICommand implementations built from delegates. DataObjectCommand<T> takes only IDataObject
 * arguments and passes on the data of type T inside them; any other argument, or missing data,
 * makes CanExecute false and Execute do nothing. DelegateCommand stores its delegates as functions
 * of object, and DelegateCommand<T> casts the argument to T before calling them. Neither class
 * raises CanExecuteChanged by itself, so callers must call OnCanExecuteChanged when the conditions
 * change.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Cognex.VisionPro;

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    public class DataObjectCommand<T> : ICommand
    {
        public static DataObjectCommand<T> Create(Action<T> execute)
        { return new DataObjectCommand<T>(arg => true, execute); } 
        public static DataObjectCommand<T> Create(Func<T, bool> canExecute, Action<T> execute)
        { return new DataObjectCommand<T>(canExecute, execute); }

        private readonly Func<T, bool> _canExecute;
        private readonly Action<T> _execute;

        private DataObjectCommand(Func<T, bool> canExecute, Action<T> execute)
        {
            if (canExecute == null || execute == null)
                throw new ArgumentNullException();
            _canExecute = canExecute;
            _execute = execute;
        }
        #region ICommand Members

        #region CanExecute
        public event EventHandler CanExecuteChanged;
        public virtual void OnCanExecuteChanged()
        {
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        public bool CanExecute(IDataObject arg)
        {
            // The predicate is called only when data of type T is present, so it never receives a
            // missing value.
            if (!arg.GetDataPresent(typeof (T)))
                return false;
            return _canExecute((T)arg.GetData(typeof(T)));
        }
        bool ICommand.CanExecute(object arg)
        {
            // Any argument that is not a data object, including null, gives false rather than
            // throwing.
            if (!(arg is IDataObject))
                return false;
            return CanExecute((IDataObject)arg);
        }

        #endregion
        #region Execute
        public void Execute(IDataObject arg)
        {
            if(arg.GetDataPresent(typeof(T)))
                _execute((T)arg.GetData(typeof(T)));
        }
        void ICommand.Execute(object arg)
        {
            if (arg is IDataObject)
                Execute((IDataObject)arg);
        }
        #endregion

        #endregion
    }

    public class DelegateCommand : ICommand
    {
        public static ICommand Create(Action execute)
        { return new DelegateCommand(() => true, execute); }
        public static ICommand Create(Func<bool> canExecute, Action execute)
        { return new DelegateCommand(canExecute, execute); }
        public static DelegateCommand<T> Create<T>(Action<T> execute) where T : class
        { return new DelegateCommand<T>( execute); }
        public static DelegateCommand<T> Create<T>(Func<T, bool> canExecute, Action<T> execute) where T : class
        { return new DelegateCommand<T>(canExecute, execute); }

        private readonly Func<Object, bool> _canExecute;
        private readonly Action<Object> _execute;

        private DelegateCommand(Func<bool> canExecute, Action execute)
        {
            if (canExecute == null || execute == null)
                throw new ArgumentNullException();
            // Parameterless delegates are wrapped so that the stored functions ignore the command
            // argument.
            _canExecute = o => canExecute();
            _execute = o => execute();
        }

        protected DelegateCommand(Func<Object, bool> canExecute, Action<Object> execute)
        {
            if (canExecute == null || execute == null)
                throw new ArgumentNullException();
            _execute = execute;
            _canExecute = canExecute;
        }

        #region ICommand Members
        #region CanExecute
        public event EventHandler CanExecuteChanged;
        public virtual void OnCanExecuteChanged()
        {
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        bool ICommand.CanExecute(object arg)
        { return _canExecute(arg); }

        #endregion
        #region Execute

        void ICommand.Execute(object arg)
        { _execute(arg); }
        #endregion
        #endregion
    }
    public class DelegateCommand<T> : DelegateCommand
    {
        /// <summary>
        /// The argument is cast to T inside the stored delegates, so an argument that is not a T
        /// throws when the command is queried or run.
        /// </summary>
        public DelegateCommand(Action<T> execute) : base(o => true, o => execute((T)o))
        { }
        public DelegateCommand(Func<T, bool> canExecute, Action<T> execute) :base(o => canExecute((T)o), o => execute((T)o))
        { }
        /// <summary>
        /// A typed entry point that goes through the ICommand path, so the same cast and predicate
        /// apply.
        /// </summary>
        public bool CanExecute(T arg)
        { return ((ICommand)this).CanExecute(arg); }
        private void Execute(T arg)
        {((ICommand) this).Execute(arg); }

    }

}
