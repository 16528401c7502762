using System;
using System.Windows.Input;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    /// <summary>
    /// MVVM 에서 대리자 Command 를 구현하는 클래스.
    /// </summary>
    internal class DelegateCommand : ICommand
    {
        #region Fields

        /// <summary>
        /// CanExecute 에서 사용하는 Delegate.
        /// </summary>
        private readonly Func<bool> mCanExecute;

        /// <summary>
        /// Command 에서 사용하는 Delegate.
        /// </summary>
        private readonly Action mCommand;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DelegateCommand"/> class.
        /// </summary>
        /// <param name="command">Command 에서 사용하는 Delegate.</param>
        /// <param name="canExecute">CanExecute 에서 사용하는 Delegate.</param>
        internal DelegateCommand(Action command, Func<bool> canExecute = null)
        {
            // Only the action is required; a null canExecute means the command is always enabled.
            if (command == null)
            {
                throw new ArgumentNullException();
            }

            this.mCanExecute = canExecute;
            this.mCommand = command;
        }

        #endregion Constructors

        #region Public Events

        /// <summary>
        /// 이벤트 핸들러.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion Public Events

        #region Public Methods

        /// <summary>
        /// 버튼이 활성화되어 있는지 여부를 반환합니다.
        /// </summary>
        /// <param name="parameter">파라미터.</param>
        /// <returns>버튼이 활성화 되어 있는지 여부.</returns>
        public bool CanExecute(object parameter)
        {
            // The delegate runs on every query, so it should be cheap and free of side effects.
            return this.mCanExecute == null || this.mCanExecute();
        }

        /// <summary>
        /// Command 에서 사용하는 Delegate 를 실행합니다.
        /// </summary>
        /// <param name="parameter">파라미터.</param>
        public void Execute(object parameter)
        {
            // The parameter is ignored; the command action takes no arguments.
            this.mCommand();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// CanExecuteChanged 를 발생시킵니다.
        /// </summary>
        protected void RaiseCanExecuteChanged()
        {
            // Copying to a local keeps the null check and the call on the same delegate even if a
            // handler unsubscribes in between.
            var handler = this.CanExecuteChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion Protected Methods
    }
}
