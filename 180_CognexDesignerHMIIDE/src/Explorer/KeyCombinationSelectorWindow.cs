// The dialog in which the user presses the key combination a new key-press script fires on (the key-press script
// category's "add" calls it; no part holds it). The keys pressed are shown; OK accepts them.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    internal class KeyCombinationSelectorWindow : Window
    {
        private readonly TextBox keysBox = new TextBox { IsReadOnly = true, MinWidth = 220, Margin = new Thickness(0, 0, 0, 8) };

        public KeyCombinationSelectorWindow()
        {
            Title = "Key Combination";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Owner = Application.Current?.MainWindow;

            var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 0, 8, 0) };
            ok.Click += (s, e) => DialogResult = KeyCombination.Key != Key.None;
            var cancel = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75 };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);

            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new TextBlock { Text = "Press the key combination:", Margin = new Thickness(0, 0, 0, 4) });
            panel.Children.Add(keysBox);
            panel.Children.Add(buttons);
            Content = panel;

            keysBox.PreviewKeyDown += OnKeysBoxPreviewKeyDown;
            Loaded += (s, e) => keysBox.Focus();
        }

        /// <summary>The combination last pressed; its Key is None until a key other than a modifier is pressed.</summary>
        public KeyCombination KeyCombination { get; private set; } = new KeyCombination(Key.None, ModifierKeys.None);

        private void OnKeysBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Alt combinations arrive as Key.System; modifiers alone do not make a combination.
            // Enter, Escape and Tab keep their dialog meaning (OK, Cancel, next control).
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            if (key == Key.Enter || key == Key.Escape || key == Key.Tab)
            {
                return;
            }

            e.Handled = true;
            switch (key)
            {
                case Key.LeftCtrl: case Key.RightCtrl: case Key.LeftShift: case Key.RightShift:
                case Key.LeftAlt: case Key.RightAlt: case Key.LWin: case Key.RWin:
                    return;
            }

            KeyCombination = new KeyCombination(key, Keyboard.Modifiers);
            keysBox.Text = KeyCombination.ToString();
        }
    }
}
