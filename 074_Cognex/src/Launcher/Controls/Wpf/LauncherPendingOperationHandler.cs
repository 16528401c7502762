/*
 * Keeps a WPF window from taking input while an indicator reports a busy operation, and shows a
 * cancellable overlay only when that operation lasts longer than ShortOperationTime. Changes to
 * the indicator's IsBusy drive a three-state machine: going busy starts a timer and blocks input;
 * if the timer fires first, the overlay is made visible; going idle hides it, unblocks input and
 * gives keyboard focus back. The nested DialogLifecycleManager owns the overlay adorner, the
 * input-blocking preview handlers and the window Closing guard. The handler passes it the state
 * changes, and it binds the overlay's message and cancel command back to the handler.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Documents;
using Cognex.Extensions;
using System.Windows.Threading;
using Cognex.Launcher.Controls.Wpf.Controls;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Mvvm;
using System.ComponentModel;

namespace Cognex.Launcher.Controls.Wpf
{
    public class LauncherPendingOperationHandler : BasePropertyChanged, IDisposable
    {
        #region Fields

        private readonly Window m_Window;
        private readonly LauncherBusyOperationIndicator m_Indicator;
        private readonly Dispatcher m_Dispatcher;
        /// <summary>
        /// A System.Threading.Timer, so its callback runs on a thread-pool thread and has to be
        /// sent to m_Dispatcher.
        /// </summary>
        private readonly Timer m_ShortOperationTimer;
        private readonly DialogLifecycleManager m_DialogLifecycleManager;

        private bool m_Disposed;
        private Status m_Status = Status.Free;
        /// <summary>
        /// The element that gets keyboard focus back when the operation ends. It is captured when
        /// waiting starts and refreshed while focus moves inside the window.
        /// </summary>
        private IInputElement m_LastFocusedElement;
        /// <summary>
        /// Grace period before the overlay appears. With the default 300 ms, an operation ending at
        /// 200 ms never shows the overlay, while one lasting 1 s shows it after 300 ms.
        /// </summary>
        private TimeSpan m_ShortOperationTime = TimeSpan.FromMilliseconds(300);
        private string m_LatestMessage;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Must run on the window's UI thread, because the dispatcher is taken from the current
        /// thread and all timer work is sent to it.
        /// </summary>
        public LauncherPendingOperationHandler(Window window, LauncherBusyOperationIndicator indicator)
        {
            if (window is null) throw new ArgumentNullException();

            m_Window = window;
            m_Indicator = indicator ?? throw new ArgumentNullException();
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'Thread.CurrentThread' is unsupported on: 'maccatalyst'
            // Dispatcher.FromThread returns null for a thread without a dispatcher, which is why
            // the constructing thread matters.
            m_Dispatcher = Dispatcher.FromThread(System.Threading.Thread.CurrentThread);
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'Thread.CurrentThread' is unsupported on: 'maccatalyst'
            m_ShortOperationTimer = new Timer(ShortOperationTimerExpired);

            m_Window.PreviewLostKeyboardFocus += WindowPreviewLostKeyboardFocus;

            // Created before subscribing to the indicator, so the manager exists before any busy
            // notification can reach StartWaitingOnOperation.
            m_DialogLifecycleManager = new DialogLifecycleManager(m_Window, this);

            m_Indicator.PropertyChanged += IndicatorPropertyChanged;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Detaches from the indicator and releases the operation timer. The window event subscriptions stay in place, but the
        /// Closing handler checks IsDisposed so that closing works normally after disposal.
        /// </summary>
        public void Dispose()
        {
            if (m_Disposed)
            {
                return;
            }

            m_Indicator.PropertyChanged -= IndicatorPropertyChanged;
            m_ShortOperationTimer.Dispose();

            m_Disposed = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read when each operation starts, so a change affects the next operation, not one already
        /// pending.
        /// </summary>
        public TimeSpan ShortOperationTime
        {
            get => m_ShortOperationTime;
            set => m_ShortOperationTime = value;
        }

        public bool IsNotWaiting => CurrentStatus == Status.Free;

        public bool IsWaitingOnAnyOperation => CurrentStatus != Status.Free;

        public bool IsWaitingOnLongOperation => CurrentStatus == Status.WaitingOnLongOperation;

        public bool IsWaitingOnShortOperation => CurrentStatus == Status.WaitingOnShortOperation;

        /// <summary>
        /// Passed straight through from the indicator; the overlay binds to it, and window closing
        /// runs it.
        /// </summary>
        public ICommand CancelCommand => m_Indicator.CancelOperation;

        public string LatestMessage
        {
            get => m_LatestMessage;
            set => SetField(ref m_LatestMessage, value);
        }

        private bool IsDisposed => m_Disposed;

        #endregion

        #region Methods

        /// <summary>
        /// Tracks focus changes made inside the window during a wait, so focus returns to the
        /// latest element rather than the one focused when waiting began.
        /// </summary>
        private void WindowPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (m_Window.IsKeyboardFocusWithin)
            {
                m_LastFocusedElement = e.NewFocus;
            }
        }

        private Status CurrentStatus
        {
            get => m_Status;
            set
            {
                // Only a real state change raises IsWaitingOnAnyOperation; the other Is...
                // properties get no explicit notification here.
                if (SetField(ref m_Status, value))
                {
                    FirePropertyChangedExplicit(nameof(IsWaitingOnAnyOperation));
                }
            }
        }

        /// <summary>
        /// The state is checked again on the UI thread because the operation may finish, or the
        /// handler be disposed, between the timer firing and the queued delegate running.
        /// </summary>
        private void ShortOperationTimerExpired(object state)
        {
            m_Dispatcher.InvokeAsync(() =>
            {
                if (IsWaitingOnAnyOperation && !IsDisposed)
                {
                    WaitingLongTimerExpired();
                }
            });
        }

        private void IndicatorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // IsBusy is read before the property name is checked, but it is used only on the
            // IsBusy branch.
            var isWaitingOnAnyOperation = m_Indicator.IsBusy;

            if (e.PropertyName == nameof(m_Indicator.IsBusy))
            {
                // Repeated IsBusy notifications with an unchanged value are ignored, so the timer
                // is not restarted and focus is not captured twice.
                if (isWaitingOnAnyOperation == IsWaitingOnAnyOperation)
                {
                    return;
                }

                if (isWaitingOnAnyOperation)
                {
                    StartWaitingOnOperation();
                }
                else
                {
                    DoneWaitingOnOperation();
                }

                return;
            }

            // Any property other than IsBusy and LatestMessage is ignored.
            if (e.PropertyName != nameof(m_Indicator.LatestMessage))
            {
                return;
            }

            LatestMessage = m_Indicator.LatestMessage;
        }

        private void StartWaitingOnOperation()
        {
            // The timer is armed before the state changes, so an operation is never marked waiting
            // without a pending expiry.
            m_ShortOperationTimer.Change(m_ShortOperationTime);
            CurrentStatus = Status.WaitingOnShortOperation;
            m_LastFocusedElement = Keyboard.FocusedElement;
            // Despite the name, this blocks keyboard input as well as mouse input. The overlay is
            // still collapsed in the short phase, so every previewed event is swallowed.
            m_DialogLifecycleManager.DisableMouse();
        }

        /// <summary>
        /// Moves from the short phase to the long phase. It stops the timer and makes the overlay
        /// visible, which lets clicks on the overlay's own controls through.
        /// </summary>
        private void WaitingLongTimerExpired()
        {
            CurrentStatus = Status.WaitingOnLongOperation;

            m_ShortOperationTimer.Clear();

            m_DialogLifecycleManager.ShowDialog();
        }

        private void DoneWaitingOnOperation()
        {
            // Hiding the overlay also clears the input block, so input is restored before the
            // status becomes Free and focus is restored.
            m_DialogLifecycleManager.CancelDialog();

            m_ShortOperationTimer.Clear();

            CurrentStatus = Status.Free;

            RestoreTabOrderIfNecessary();
        }

        /// <summary>
        /// Focus is cleared first and then set with both Focus and Keyboard.Focus, which forces a
        /// fresh keyboard focus change onto the saved element.
        /// </summary>
        private void RestoreTabOrderIfNecessary()
        {
            if (m_LastFocusedElement == null)
            {
                return;
            }

            Keyboard.ClearFocus();
            m_LastFocusedElement.Focus();
            Keyboard.Focus(m_LastFocusedElement);
        }

        #endregion

        enum Status
        {
            Free,
            WaitingOnShortOperation,
            WaitingOnLongOperation
        }

        /// <summary>
        /// Owns the overlay adorner and the flag that decides whether window input is swallowed.
        /// Only the enclosing handler calls its public methods.
        /// </summary>
        class DialogLifecycleManager
        {
            private readonly Window m_ApplicationWindow;
            private readonly LauncherPendingOperationHandler m_Handler;
            private LauncherControlAdorner m_LauncherControlAdorner;
            private bool m_MouseEventsDisabled;

            public DialogLifecycleManager(Window window, LauncherPendingOperationHandler handler)
            {
                m_ApplicationWindow = window;
                m_Handler = handler;

                // The adorner layer is only available once the window is loaded, so creation is
                // deferred to Loaded when needed.
                if (m_ApplicationWindow.IsLoaded)
                {
                    CreateDialog();
                }
                else
                {
                    m_ApplicationWindow.Loaded += OnWindowLoaded;
                }

#pragma warning disable CS0618
                // These handlers are attached for the window's lifetime and do nothing while
                // m_MouseEventsDisabled is false.
                m_ApplicationWindow.PreviewKeyDown += OnPreviewRoutedEventFromOriginalSourceWhenDisabled;
                m_ApplicationWindow.PreviewKeyUp += OnPreviewRoutedEventFromOriginalSourceWhenDisabled;
                m_ApplicationWindow.PreviewMouseDown += OnPreviewRoutedEventFromOriginalSourceWhenDisabled;
                m_ApplicationWindow.PreviewMouseMove += OnPreviewRoutedEventFromOriginalSourceWhenDisabled;
                m_ApplicationWindow.PreviewMouseWheel += OnPreviewRoutedEventFromOriginalSourceWhenDisabled;
                m_ApplicationWindow.PreviewMouseDoubleClick += OnPreviewRoutedEventFromOriginalSourceWhenDisabled;
                m_ApplicationWindow.PreviewMouseLeftButtonDown += OnPreviewRoutedEventFromOriginalSourceWhenDisabled;
                m_ApplicationWindow.PreviewMouseRightButtonDown += OnPreviewRoutedEventFromOriginalSourceWhenDisabled;
#pragma warning restore CS0618

                m_ApplicationWindow.Closing += OnWindowClosing;
            }

            private void CreateDialog()
            {
                var waitLaunchDialog = new OperationInProgressControl();

                // Expects the window Content to be a FrameworkElement; the cast throws otherwise.
                var contentElement = (FrameworkElement)m_ApplicationWindow.Content;
                var layer = AdornerLayer.GetAdornerLayer(contentElement);

                // The overlay follows the adorner layer's size, so it covers the whole content
                // area when it becomes visible.
                waitLaunchDialog.SetBinding(FrameworkElement.HeightProperty, new Binding(nameof(AdornerLayer.ActualHeight)) { Source = layer });
                waitLaunchDialog.SetBinding(FrameworkElement.WidthProperty, new Binding(nameof(AdornerLayer.ActualWidth)) { Source = layer });
                waitLaunchDialog.SetBinding(OperationInProgressControl.MessageProperty, new Binding(nameof(m_Handler.LatestMessage)) { Source = m_Handler });
                waitLaunchDialog.SetBinding(OperationInProgressControl.CancelWaitCommandProperty, new Binding(nameof(m_Handler.CancelCommand)) { Source = m_Handler });

                // Starts collapsed, so it is only shown when the timer runs out.
                m_LauncherControlAdorner = new LauncherControlAdorner(contentElement)
                {
                    Content = waitLaunchDialog,
                    Visibility = Visibility.Collapsed
                };

                layer.Add(m_LauncherControlAdorner);
            }

            private void OnWindowLoaded(object sender, RoutedEventArgs e)
            {
                CreateDialog();
            }

            /// <summary>
            /// Any close attempt on an undisposed handler runs the cancel command. The close itself
            /// is refused while an operation still blocks input, and goes ahead when idle.
            /// </summary>
            private void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (m_Handler.IsDisposed)
                {
                    return;
                }

                m_Handler.CancelCommand.Execute(null);

                if (!m_MouseEventsDisabled)
                {
                    return;
                }

                e.Cancel = true;
            }

            private void OnPreviewRoutedEventFromOriginalSourceWhenDisabled(object sender, RoutedEventArgs e)
            {
                if (!m_MouseEventsDisabled)
                {
                    return;
                }

                // An event is swallowed unless its original source is a FrameworkElement that
                // HasAncestor places under the adorner. Sources that are not FrameworkElements are
                // always swallowed.
                e.Handled = !(e.OriginalSource is FrameworkElement originalSource)
                    || !originalSource.HasAncestor(m_LauncherControlAdorner);
            }

            public void ShowDialog()
            {
                // Null when the window has not loaded yet, so a long operation before Loaded shows
                // no overlay.
                if (m_LauncherControlAdorner == null)
                {
                    return;
                }

                m_LauncherControlAdorner.Visibility = Visibility.Visible;
            }

            public void CancelDialog()
            {
                m_MouseEventsDisabled = false;

                if (m_LauncherControlAdorner == null)
                {
                    return;
                }

                m_LauncherControlAdorner.Visibility = Visibility.Collapsed;
            }

            public void DisableMouse()
            {
                m_MouseEventsDisabled = true;
            }
        }
    }
}
