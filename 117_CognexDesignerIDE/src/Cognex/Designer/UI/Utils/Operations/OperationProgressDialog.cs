using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Utils.Operations;

namespace Cognex.Designer.UI.Utils.Operations
{
    /// <summary>
    /// Shows the title, message and progress of the operations it tracks, with a cancel button for
    /// a cancellable one. It opens (as a dialog, so the main window waits) when it gets an
    /// operation and hides when the last one it tracks has ended. It may live on another thread
    /// than the operations: every change is passed to its dispatcher.
    /// </summary>
    public class OperationProgressDialog : Window
    {
        private readonly IWindowManager windowManager;

        private readonly List<ITopLevelProgressableOperation> operations = new List<ITopLevelProgressableOperation>();

        private readonly TextBlock title = new TextBlock { FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap };

        private readonly TextBlock message = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 6, 0, 6) };

        private readonly ProgressBar progress = new ProgressBar { Height = 18, Minimum = 0, Maximum = 1 };

        private readonly Button cancel = new Button { MinWidth = 80, Margin = new Thickness(0, 8, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };

        private bool showing;

        private bool closeWhenDone;

        public OperationProgressDialog(IWindowManager windowManager)
        {
            this.windowManager = windowManager;
            Width = 420;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStyle = WindowStyle.ToolWindow;
            ShowInTaskbar = false;
            cancel.Content = Cognex.Designer.IDE.Properties.Resources.Cancel;
            cancel.Click += (sender, e) =>
            {
                Current?.Cancel();
                cancel.IsEnabled = false;
            };
            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(title);
            panel.Children.Add(message);
            panel.Children.Add(progress);
            panel.Children.Add(cancel);
            Content = panel;
        }

        /// <summary>The operation shown: the one started last of those still running.</summary>
        private ITopLevelProgressableOperation Current => operations.LastOrDefault();

        public void TrackOperation(ITopLevelProgressableOperation operation)
        {
            operation.ProgressChanged += OnOperationChanged;
            operation.Completed += OnOperationChanged;
            // A dialog of its own for a blocking operation is closed at the end; a shared one is kept for the next.
            closeWhenDone |= operation.IsBlocking;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (!operation.IsCompleted)
                {
                    operations.Add(operation);
                }
                Refresh();
            }));
        }

        private void OnOperationChanged(object sender, EventArgs e)
        {
            var operation = (ITopLevelProgressableOperation)sender;
            if (operation.IsCompleted)
            {
                operation.ProgressChanged -= OnOperationChanged;
                operation.Completed -= OnOperationChanged;
            }
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (operation.IsCompleted)
                {
                    operations.Remove(operation);
                }
                Refresh();
            }));
        }

        private void Refresh()
        {
            ITopLevelProgressableOperation operation = Current;
            if (operation == null)
            {
                // The last operation has ended: hiding returns from the dialog.
                if (showing)
                {
                    showing = false;
                    if (closeWhenDone)
                    {
                        Close();
                    }
                    else
                    {
                        Hide();
                    }
                }
                return;
            }
            Title = operation.Title ?? string.Empty;
            title.Text = operation.Title ?? string.Empty;
            message.Text = operation.Message ?? string.Empty;
            progress.IsIndeterminate = !operation.Progress.HasValue;
            progress.Value = operation.Progress ?? 0.0;
            cancel.Visibility = operation.IsCancellable ? Visibility.Visible : Visibility.Collapsed;
            cancel.IsEnabled = !operation.CancellationToken.IsCancellationRequested;
            if (!showing)
            {
                showing = true;
                // Shown from the dispatcher queue, so the caller that started the operation has
                // already gone on with its work.
                Dispatcher.BeginInvoke(new Action(ShowAsDialog));
            }
        }

        private void ShowAsDialog()
        {
            if (!showing || IsVisible)
            {
                return;
            }
            if (windowManager != null)
            {
                windowManager.ShowCenteredDialog(this);
            }
            else
            {
                ShowDialog();
            }
        }
    }
}
