using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// The buttons an error list dialog offers.
    /// </summary>
    public enum ErrorDialogButtons
    {
        Ok,
        OK = Ok,
        OkCancel,
        Continue,
        Close
    }

    /// <summary>
    /// One error shown in an error list: its message, the exception behind it (if any) and the
    /// group it is listed under.
    /// </summary>
    public class ErrorItem
    {
        public ErrorItem()
        {
        }

        public ErrorItem(string message)
            : this(message, null, null)
        {
        }

        public ErrorItem(string message, Exception ex)
            : this(message, ex, null)
        {
        }

        public ErrorItem(string message, Exception ex, string groupName)
        {
            this.Message = message;
            this.Exception = ex;
            this.GroupName = groupName;
        }

        public string Message { get; set; }

        public Exception Exception { get; set; }

        public string GroupName { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(this.GroupName) ? this.Message : this.GroupName + ": " + this.Message;
        }
    }

    /// <summary>
    /// A dialog that lists errors under a message; the buttons close it with true (OK, Continue,
    /// Close) or false (Cancel).
    /// </summary>
    public class ErrorListWindow : Window
    {
        private readonly TextBlock messageText = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(8) };
        private readonly ListBox errorList = new ListBox { Margin = new Thickness(8, 0, 8, 0) };
        private readonly StackPanel buttonPanel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(8) };
        private IEnumerable<ErrorItem> collection;
        private ErrorDialogButtons buttonsToUse;

        public ErrorListWindow()
        {
            this.Width = 600;
            this.Height = 400;
            this.ShowInTaskbar = false;
            var dock = new DockPanel();
            DockPanel.SetDock(this.messageText, Dock.Top);
            DockPanel.SetDock(this.buttonPanel, Dock.Bottom);
            dock.Children.Add(this.messageText);
            dock.Children.Add(this.buttonPanel);
            dock.Children.Add(this.errorList);
            this.Content = dock;
            this.ButtonsToUse = ErrorDialogButtons.Ok;
        }

        public string ErrorMessage
        {
            get { return this.messageText.Text; }
            set { this.messageText.Text = value; }
        }

        public IEnumerable<ErrorItem> Collection
        {
            get { return this.collection; }
            set
            {
                this.collection = value;
                this.errorList.ItemsSource = value?.ToList();
            }
        }

        public ErrorDialogButtons ButtonsToUse
        {
            get { return this.buttonsToUse; }
            set
            {
                this.buttonsToUse = value;
                this.buttonPanel.Children.Clear();
                switch (value)
                {
                    case ErrorDialogButtons.OkCancel:
                        this.AddButton("OK", true, true);
                        this.AddButton("Cancel", false, false);
                        break;
                    case ErrorDialogButtons.Continue:
                        this.AddButton("Continue", true, true);
                        break;
                    case ErrorDialogButtons.Close:
                        this.AddButton("Close", true, true);
                        break;
                    default:
                        this.AddButton("OK", true, true);
                        break;
                }
            }
        }

        private void AddButton(string text, bool result, bool isDefault)
        {
            var button = new Button { Content = text, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0), IsDefault = isDefault };
            button.Click += (sender, e) => this.CloseWith(result);
            this.buttonPanel.Children.Add(button);
        }

        private void CloseWith(bool result)
        {
            try
            {
                // Setting DialogResult closes a window shown with ShowDialog.
                this.DialogResult = result;
            }
            catch (InvalidOperationException)
            {
                // Shown with Show: there is no dialog result to give.
                this.Close();
            }
        }
    }
}
