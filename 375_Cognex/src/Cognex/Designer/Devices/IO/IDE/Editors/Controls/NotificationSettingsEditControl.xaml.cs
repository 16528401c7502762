/*
 * Holds a NotificationSettings value as a dependency property. A button opens a modal settings
 * dialog seeded with that value. The value is replaced only when the dialog is confirmed.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    /// <summary>
    /// Interaction logic for NotificationSettingsEditControl.xaml
    /// </summary>
    public partial class NotificationSettingsEditControl : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(NotificationSettings), typeof(NotificationSettingsEditControl), new PropertyMetadata(null));

        public NotificationSettings Value
        {
            get => (NotificationSettings)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public NotificationSettingsEditControl()
        {
            InitializeComponent();
        }

        private void ShowEditorBtn_Click(object sender, RoutedEventArgs e)
        {
            // The dialog starts from the current Value, which may be null if nothing was bound.
            var notificationSettingsWindow = new NotificationSettingsWindow(Value);

            WindowManager.ShowCenteredDialog(notificationSettingsWindow);
            // DialogResult is a nullable bool, so a cancelled or closed dialog (false or null)
            // leaves Value unchanged.
            if (notificationSettingsWindow.DialogResult == true)
                Value = (NotificationSettings)notificationSettingsWindow.Settings;
        }
    }
}
