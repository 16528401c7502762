/*
 * A view model for a screen shown while a process is being closed. Assigning ProcessToClose
 * subscribes it to that handler's exit, closing-tick and force-close-tick events. Each handler
 * moves its work onto UiDispatcher and changes bound text, image and visibility properties, and
 * every setter raises OnPropertyChanged. UiDispatcher must be assigned before the handler raises
 * any event. ProcessToClose must be assigned before StartClose is called. Two lazily built
 * commands let the user bring the process window forward or kill the process.
 */
using Cognex.Designer.Launcher.Controls.Helpers;
using Cognex.Designer.Launcher.Controls.Properties;
using Cognex.Designer.UI.Utils;
using System;
using System.Diagnostics;
using System.Windows.Media;
using System.Windows.Threading;

namespace Cognex.Designer.Launcher.Controls.ViewModel
{
    public class WaitToCloseViewModel : LauncherViewViewModel
    {
        private string _closingInText;
        private RelayCommand _forceCloseCommand;
        private ImageSource _image;
        private bool _isClosingTextVisible;
        private bool _isForceCloseButtonVisible;
        private bool _isImageHostVisible;
        private bool _isLoadTextVisible;
        private bool _isSwitchButtonVisible;
        private bool _isWheelVisible;
        private string _loadText;
        private ProcessHandler _processToClose;
        private RelayCommand _switchToProcessCommand;
        private string _titleText;
        /// <summary>
        /// Every event handler runs its work through this dispatcher. If it is still null when an
        /// event arrives, the handler throws NullReferenceException.
        /// </summary>
        private Dispatcher _uiDispatcher;

        public Dispatcher UiDispatcher 
        {
            get => _uiDispatcher;
            set => _uiDispatcher = value;
        }

        public ProcessHandler ProcessToClose 
        {
            get => _processToClose;
            // Detaching from the previous handler before attaching to the new one stops an old
            // process from still updating this screen. It also prevents duplicate callbacks when
            // the same handler is assigned twice. Assigning null only detaches.
            set
            {
                if (_processToClose != null)
                {
                    _processToClose.ProcessExited -= OnExited;
                    _processToClose.ClosingTick -= WhileClosingTickChanged1;
                    _processToClose.ForceCloseTick -= WhileClosingTickChanged;
                }
                _processToClose = value;
                if (_processToClose != null)
                {
                    _processToClose.ProcessExited += OnExited;
                    _processToClose.ClosingTick += WhileClosingTickChanged1;
                    _processToClose.ForceCloseTick += WhileClosingTickChanged;
                }
            }
        }

        public string ClosingInText 
        {
            get => _closingInText;
            set
            {
                _closingInText = value;
                OnPropertyChanged(nameof(ClosingInText));
            }
        }

        public string TitleText 
        {
            get => _titleText;
            set
            {
                _titleText = value;
                OnPropertyChanged(nameof(TitleText));
            }
        }

        public ImageSource Image 
        {
            get => _image;
            set
            {
                _image = value;
                OnPropertyChanged(nameof(Image));
            }
        }

        public string LoadText 
        {
            get => _loadText;
            set
            {
                _loadText = value;
                OnPropertyChanged(nameof(LoadText));
            }
        }

        public RelayCommand SwithcToProcessCommand
        {
            // The command is created on the first get, and later gets return that same instance.
            get => _switchToProcessCommand ?? (_switchToProcessCommand = new RelayCommand(_ => SwithcToProcess()));
        }

        public RelayCommand ForceCloseCommand
        {
            get => _forceCloseCommand ?? (_forceCloseCommand = new RelayCommand(_ => ForceCloseProcess()));
        }

        public bool IsImageHostVisible 
        {
            get => _isImageHostVisible;
            set
            {
                _isImageHostVisible = value;
                OnPropertyChanged(nameof(IsImageHostVisible));
            }
        }

        public bool IsWheelVisible 
        {
            get => _isWheelVisible;
            set
            {
                _isWheelVisible = value;
                OnPropertyChanged(nameof(IsWheelVisible));
            }
        }

        public bool IsClosingTextVisible 
        {
            get => _isClosingTextVisible;
            set
            {
                _isClosingTextVisible = value;
                OnPropertyChanged(nameof(IsClosingTextVisible));
            }
        }

        public bool IsLoadTextVisible 
        {
            get => _isLoadTextVisible;
            set
            {
                _isLoadTextVisible = value;
                OnPropertyChanged(nameof(IsLoadTextVisible));
            }
        }

        public bool IsForceCloseButtonVisible 
        {
            get => _isForceCloseButtonVisible;
            set
            {
                _isForceCloseButtonVisible = value;
                OnPropertyChanged(nameof(IsForceCloseButtonVisible));
            }
        }

        public bool IsSwitchButtonVisible 
        {
            get => _isSwitchButtonVisible;
            set
            {
                _isSwitchButtonVisible = value;
                OnPropertyChanged(nameof(IsSwitchButtonVisible));
            }
        }

        /// <summary>
        /// There is no null check here, unlike ForceCloseProcess, so calling this before
        /// ProcessToClose is set throws NullReferenceException.
        /// </summary>
        public void StartClose()
        {
            ProcessToClose.StartClose();
        }

        private void SwithcToProcess()
        {
            TryFocusWindow();
        }

        private void ForceCloseProcess()
        {
            ProcessToClose?.TryKillProcess();
        }

        private void TryFocusWindow()
        {
            // Process.MainWindowHandle throws InvalidOperationException once the process has
            // exited, so the HasExited check must come first. If the process has exited, nothing
            // is focused.
            if (ProcessToClose != null && !ProcessToClose.Process.HasExited)
            {
                WindowHelper.SetWindowToForeground(ProcessToClose.Process.MainWindowHandle);
            }
        }

        /// <summary>
        /// Handles ForceCloseTick. Each tick shows the closing text and writes the tick's elapsed
        /// seconds into the localized format string.
        /// </summary>
        private void WhileClosingTickChanged(object sender, ClosingEventArgs args)
        {
            // Invoke is synchronous, so the thread that raised the event waits until the UI thread
            // has applied the update.
            UiDispatcher.Invoke(() =>
            {
                IsClosingTextVisible = true;
                ClosingInText = string.Format(Globals.GetString(6028), args.EllapsedSeconds);
            });
        }

        /// <summary>
        /// Handles ClosingTick but reacts only when the elapsed seconds reach zero or below. For
        /// example, ticks of 3, 2 and 1 are ignored, and a tick of 0 switches the screen to the
        /// timeout state.
        /// </summary>
        private void WhileClosingTickChanged1(object sender, ClosingEventArgs args)
        {
            if (args.EllapsedSeconds <= 0)
            {
                UiDispatcher.Invoke((Action)(() => AfterTimeoutStart()));
            }
        }

        private void OnExited(object sender, EventArgs e)
        {
            UiDispatcher.Invoke(() => HideButtonsInClosing());
        }

        /// <summary>
        /// Swaps the busy indicator for the warning state: it sets the warning title and image,
        /// hides the wheel and load text, and keeps the closing text visible.
        /// </summary>
        private void AfterTimeoutStart()
        {
            TitleText = Globals.GetString(5330);
            Image = Images.Warning;
            IsWheelVisible = false;
            IsLoadTextVisible = false;
            IsClosingTextVisible = true;
        }

        /// <summary>
        /// Runs after the process exits. With no process left, the switch and force-close buttons
        /// are hidden, and the closing text is replaced with a fixed localized message.
        /// </summary>
        private void HideButtonsInClosing()
        {
            IsSwitchButtonVisible = false;
            IsForceCloseButtonVisible = false;
            ClosingInText = Globals.GetString(5378);
        }
    }
}
