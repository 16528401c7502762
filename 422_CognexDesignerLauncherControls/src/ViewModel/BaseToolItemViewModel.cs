using Cognex.Designer.UI.Utils;
using System.Diagnostics;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Launcher.Controls.ViewModel
{
    /// <summary>
    /// Base for one entry in the tools list: an icon plus a command that runs the derived class's
    /// OnRunProcesExecuted.
    /// </summary>
    public abstract class BaseToolItemViewModel : ViewModelBase
    {
        #region Fields

        protected Process _actualProcess;
        protected ImageSource _iconImage;

        #endregion

        #region Methods

        /// <summary>Run process when executed.</summary>
        protected abstract void OnRunProcesExecuted();

        // Since the RunProcesCommand is called more than once, the RelayCommand is created only the first time we access this member.
        private RelayCommand _runProcesCommand;

        /// <summary>Gets the run proces command.</summary>
        public RelayCommand RunProcesCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Created once and then reused, so every binding to the command shares the same
                // instance.
                return _runProcesCommand ?? (_runProcesCommand = new RelayCommand(RunProcesExecuted));
            }
        }

        #endregion

        /// <summary>Gets the icon image.</summary>
        public virtual ImageSource IconImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iconImage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                // The setter is protected, so only derived classes choose the icon, and each
                // change notifies bindings.
                _iconImage = value;
                OnPropertyChanged("IconImage");
            }
        }

        /// <summary>Run proces command execute.</summary>
        /// <param name="obj">The obj.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunProcesExecuted(object obj)
        {
            // The command parameter is ignored; each derived class decides what to start.
            this.OnRunProcesExecuted();
        }
    }
}
