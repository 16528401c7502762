using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// The designer dialog that asks for a password: a message above a password box; OK closes it
    /// with true and Password holds what was typed.
    /// </summary>
    public class PasswordEntryWindow : DesignerDialogWindow
    {
        private readonly PasswordBox passwordBox;

        public PasswordEntryWindow() : this(null, null)
        {
        }

        public PasswordEntryWindow(string message, string title)
        {
            Title = title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            passwordBox = new PasswordBox { MinWidth = 250, Margin = new Thickness(0, 6, 0, 0) };
            var panel = new StackPanel { Margin = new Thickness(12) };
            if (!string.IsNullOrEmpty(message))
            {
                panel.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, MaxWidth = 400 });
            }
            panel.Children.Add(passwordBox);
            Content = panel;
            Loaded += (s, e) => passwordBox.Focus();
        }

        public string Password => passwordBox.Password;
    }
}
