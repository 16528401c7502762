using Cognex.Extensions;
using Cognex.Launcher.Controls.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.Mvvm.Wpf
{
    /// <summary>
    /// A base window class that can present a viewmodel to a user. This provides the base implementation
    /// of the <see cref="IViewModelReceiver"/> interface.
    /// </summary>
    public abstract class BaseViewModelWindow : Window, IViewModelReceiver
    {
        private readonly StandaloneViewModel viewModel;
        private readonly Dispatcher currentDispatcher;
        LauncherPendingOperationHandler networkFileSystemStateHandler;

        /// <summary>
        /// The view model the window shows: its data context (the utilities' windows read it).
        /// </summary>
        public BaseViewModel ViewModel => DataContext as BaseViewModel;

        /// <summary>
        /// Registers with the default broadcaster, the one that view models fall back to.
        /// </summary>
        protected BaseViewModelWindow() : this(ViewModelBroadcaster.Default)
        {
        }

        /// <summary>
        /// Base constructor handles registration with a broadcaster.
        /// </summary>
        /// <param name="broadcaster">The <see cref="IViewModelBroadcaster"/> receiving the viewmodels.</param>
        protected BaseViewModelWindow(IViewModelBroadcaster broadcaster)
        {
            // The dispatcher is captured in the constructor, so it is the dispatcher of the thread
            // that creates the window.
            currentDispatcher = Dispatcher.CurrentDispatcher;
            if (!DesignerProperties.GetIsInDesignMode(this))
                broadcaster.Add(this);
        }

        /// <summary>
        /// This is async void, so an exception thrown after the await is not returned to any
        /// caller.
        /// </summary>
        async void EnsureCompletion()
        {
            await viewModel.Completed;

            // Closing after completion passes the check in OnClosing, because Completed has
            // finished by this point.
            this.Close();
        }

        /// <summary>
        /// Will let inherited types process the received view model.
        /// </summary>
        /// <param name="viewModel">The viewmodel that was received.</param>
        /// <returns>True if the view model was handled, false otherwise.</returns>
        protected virtual bool HandleViewModel(BaseViewModel viewModel)
        {
            return false;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // If the user closes before the view model completes, the close is cancelled and a
            // reject is sent instead. The window closes later through EnsureCompletion, once
            // Completed finishes.
            if (!this.viewModel.Completed.IsCompleted)
            {
                viewModel.RejectCommand.Invoke().IgnoreResult();
                e.Cancel = true;
            }

            // The handler is disposed only when the close will actually go ahead. It is then set
            // to null so a second close does not dispose it twice.
            if (!e.Cancel && networkFileSystemStateHandler != null)
            {
                networkFileSystemStateHandler.Dispose();
                networkFileSystemStateHandler = null;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// The window is removed from the old broadcaster before it is added to the new one, so it
        /// is never registered with both. A null on either side is skipped.
        /// </summary>
        private void OnBroadcasterChanged(IViewModelBroadcaster oldBroadcaster, IViewModelBroadcaster newBroadcaster)
        {
            if (oldBroadcaster != null)
                oldBroadcaster.Remove(this);

            if (newBroadcaster != null)
                newBroadcaster.Add(this);
        }

        bool IViewModelReceiver.Receive(BaseViewModel sender, BaseViewModel viewModel)
        {
            return HandleViewModel(viewModel);
        }
    }
}
