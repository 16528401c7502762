/*
 * Holds a NotificationSettings value as a dependency property; a button click opens a settings
 * window seeded with it and stores the window's settings only if the dialog is accepted.
 */
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.UI.Utils;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    /// <summary>
    /// Interaction logic for NotificationSettingsEditControl.xaml
    /// </summary>
    public partial class NotificationSettingsEditControl : UserControl
    {
        /// <summary>
        /// Defaults to null, so the window may receive null until a value is bound or set.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(NotificationSettings), typeof(NotificationSettingsEditControl), new PropertyMetadata(null));

        public NotificationSettingsEditControl()
        {
            InitializeComponent();
        }

        public NotificationSettings Value
        {
            get => (NotificationSettings)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new NotificationSettingsWindow(Value);

            WindowManager.ShowCenteredDialog(dialog);
            // DialogResult is a nullable bool, so false or null leaves Value unchanged.
            if (dialog.DialogResult == true)
            {
                Value = dialog.Settings;
            }
        }
    }
}
