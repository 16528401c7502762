/*
 * Command for data-object parameters such as drag-and-drop data: it pulls the value of type T out
 * of an IDataObject and passes it to the execute and can-execute delegates. When no T data is
 * present, the command cannot execute and Execute does nothing. The explicit ICommand members
 * treat a parameter that is not an IDataObject the same way.
 */
namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    using System;
    using System.Windows.Input;
    using IDataObject = System.Windows.IDataObject;

    public class
        DataObjectCommand<T> : ICommand
    {
        #region Fields

        private readonly Func<T, bool> _canExecute;

        private readonly Action<T> _execute;

        #endregion

        #region Constructors

        /// <summary>
        /// Both delegates are required, and the Create overloads are the only way to build an
        /// instance.
        /// </summary>
        private DataObjectCommand(Func<T, bool> canExecute, Action<T> execute)
        {
            #region Parameter validation

            if (canExecute == null ||
                execute == null)
            {
                throw new ArgumentNullException();
            }

            #endregion

            _canExecute = canExecute;
            _execute = execute;
        }

        #endregion

        #region Statics

        public static DataObjectCommand<T> Create(Action<T> execute)
        {
            // Without a predicate, any data object holding a T can execute.
            return new DataObjectCommand<T>(arg => true, execute);
        }

        public static DataObjectCommand<T> Create(Func<T, bool> canExecute, Action<T> execute)
        {
            return new DataObjectCommand<T>(canExecute, execute);
        }

        #endregion

        #region Public Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Virtual Methods

        public virtual void OnCanExecuteChanged()
        {
            // Copying to a local first keeps the null check and the call on the same delegate if a
            // handler unsubscribes in between.
            EventHandler handler = CanExecuteChanged;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Public Methods

        public bool CanExecute(IDataObject arg)
        {
            if (!arg.GetDataPresent(typeof (T)))
            {
                return false;
            }

            return _canExecute((T) arg.GetData(typeof (T)));
        }

        public void Execute(IDataObject arg)
        {
            if (arg.GetDataPresent(typeof (T)))
            {
                _execute((T) arg.GetData(typeof (T)));
            }
        }

        #endregion

        #region Explicit ICommand Implementations

        /// <summary>
        /// A null or non-IDataObject parameter reports false rather than throwing.
        /// </summary>
        bool ICommand.CanExecute(object arg)
        {
            if (!(arg is IDataObject))
            {
                return false;
            }

            return CanExecute((IDataObject) arg);
        }

        void ICommand.Execute(object arg)
        {
            if (arg is IDataObject)
            {
                Execute((IDataObject) arg);
            }
        }

        #endregion
    }

}
