namespace Cognex.Designer.UI.Utils
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// A dialog that asks for one line (or several) of text: a heading, the text box, the validator's message, OK and Cancel.
    /// OK closes it only when the validator (if any) finds nothing wrong with the text.
    /// </summary>
    public class SimpleTextInputDialog : Window
    {
        /// <summary>
        /// Checks the text; gives the message to show, or null (or empty) when the text is fine.
        /// </summary>
        public delegate string UserInputValidationCallback(string userInput);

        private readonly TextBlock heading = new TextBlock { Margin = new Thickness(8), TextWrapping = TextWrapping.Wrap };
        private readonly TextBox input = new TextBox { Margin = new Thickness(8, 0, 8, 0), MinWidth = 300 };
        private readonly TextBlock error = new TextBlock { Margin = new Thickness(8, 4, 8, 0), Foreground = Brushes.Red, TextWrapping = TextWrapping.Wrap };

        public SimpleTextInputDialog()
        {
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.ResizeMode = ResizeMode.NoResize;
            this.ShowInTaskbar = false;
            var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 0, 8, 0) };
            var cancel = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75 };
            ok.Click += (s, e) => this.Accept();
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(8) };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            var panel = new StackPanel();
            panel.Children.Add(this.heading);
            panel.Children.Add(this.input);
            panel.Children.Add(this.error);
            panel.Children.Add(buttons);
            this.Content = panel;
            this.Loaded += (s, e) => { this.input.Focus(); this.input.SelectAll(); };
        }

        public string SubHeading
        {
            get { return this.heading.Text; }
            set { this.heading.Text = value; }
        }

        public string UserInput
        {
            get { return this.input.Text; }
            set { this.input.Text = value; }
        }

        public bool AllowMultiLine
        {
            get { return this.input.AcceptsReturn; }
            set
            {
                this.input.AcceptsReturn = value;
                this.input.TextWrapping = value ? TextWrapping.Wrap : TextWrapping.NoWrap;
                this.input.MinLines = value ? 4 : 1;
            }
        }

        public UserInputValidationCallback InputValidator { get; set; }

        private void Accept()
        {
            string message = this.InputValidator?.Invoke(this.UserInput);
            this.error.Text = message ?? string.Empty;
            if (string.IsNullOrEmpty(message))
                this.DialogResult = true;
        }
    }
}
