// The login window that the remote editor shows when the controller asks for a user: a user name and a password,
// OK and Cancel. ShowDialog gives true for OK, false for Cancel or the close box.
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.UI.Utils
{
    public class LoginDialog : Window
    {
        private readonly TextBox usernameBox = new TextBox { Margin = new Thickness(4), MinWidth = 180 };
        private readonly PasswordBox passwordBox = new PasswordBox { Margin = new Thickness(4) };

        public LoginDialog()
        {
            Title = "Login";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            Grid grid = new Grid { Margin = new Thickness(8) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            for (int i = 0; i < 3; i++)
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            Add(grid, new Label { Content = "User name:" }, 0, 0);
            Add(grid, usernameBox, 0, 1);
            Add(grid, new Label { Content = "Password:" }, 1, 0);
            Add(grid, passwordBox, 1, 1);

            Button ok = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(4) };
            ok.Click += (s, e) => DialogResult = true;
            Button cancel = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(4) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            Add(grid, buttons, 2, 0);
            Grid.SetColumnSpan(buttons, 2);

            Content = grid;
            Loaded += (s, e) => usernameBox.Focus();
        }

        public string Username
        {
            get => usernameBox.Text;
            set => usernameBox.Text = value ?? string.Empty;
        }

        public string Password
        {
            get => passwordBox.Password;
            set => passwordBox.Password = value ?? string.Empty;
        }

        private static void Add(Grid grid, UIElement element, int row, int column)
        {
            Grid.SetRow(element, row);
            Grid.SetColumn(element, column);
            grid.Children.Add(element);
        }
    }
}
