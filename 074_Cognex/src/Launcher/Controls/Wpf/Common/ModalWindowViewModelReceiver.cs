/*
 * Shows viewmodels as modal WPF dialogs and keeps the open windows on a stack whose bottom is the
 * main window. SetMainWindow must run first, because each dialog's owner is read from the top of
 * the stack. A dialog is pushed while ShowDialog blocks and popped when it closes, so a dialog
 * opened from inside another dialog is owned by that inner one.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.Mvvm;
using Cognex.Mvvm.Wpf;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Mvvm.Wpf.Views;

namespace Cognex.Launcher.Controls.Wpf.Common
{
    public class ModalWindowViewModelReceiver : IViewModelReceiver
    {
        // Keeps track of all windows
        private readonly Stack<Window> windows;

        // The default window for each associated viewmodel type
        private readonly CompositeViewFactory viewFactories;

        public void SetMainWindow(Window mainWindow)
        {
            if (mainWindow != null)
            {
                // The main window can be set only once, on an empty stack; a second call throws.
                if (windows.Count <= 0)
                {
                    windows.Push(mainWindow);
                    return;
                }
                throw new ApplicationException("Main window has already been set");
            }
            throw new ArgumentNullException("mainWindow");
        }

        /// <summary>
        /// Gets the window at the top of the window stack
        /// </summary>
        public Window LastWindow
        {
            get
            {
                // Stack.Peek throws InvalidOperationException if SetMainWindow was never called.
                return windows.Peek();
            }
        }

        public CompositeViewFactory ViewFactories
        {
            get { return viewFactories; }
        }

        public bool TryShowWindowFor(BaseViewModel viewmodel)
        {
            var vm = viewmodel as CompletableViewModel;
            if (vm != null)
            {
                // A viewmodel that has already completed counts as handled, and no window is
                // shown.
                if (vm.Completed.IsCompleted)
                {
                    return true;
                }

                var dialog = ViewFactories.CreateFor(vm);

                if (dialog != null)
                {
                    dialog.Owner = LastWindow;

                    try
                    {
                        windows.Push(dialog);
                        dialog.ShowDialog();   // modal window
                    }
                    finally
                    {
                        // Pop the window off the stack when it's closed, regardless of Error
                        windows.Pop();
                    }
                    return true;
                }
            }
            // False means the viewmodel is not completable or no factory built a window for it.
            return false;
        }

        bool IViewModelReceiver.Receive(BaseViewModel sender, BaseViewModel viewModel)
        {
            // The sender is ignored; only the received viewmodel decides what is shown.
            return TryShowWindowFor(viewModel);
        }

        public ModalWindowViewModelReceiver()
        {
            windows = new Stack<Window>();
            viewFactories = new CompositeViewFactory();
        }
    }
}
