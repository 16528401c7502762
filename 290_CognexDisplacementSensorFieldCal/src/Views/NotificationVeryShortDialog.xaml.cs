/*
 * Modal notification window with one OK button. Each constructor chains to the parameterless one,
 * so InitializeComponent builds the text box before the message is written into it and the title
 * is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    public partial class NotificationVeryShortDialog : Window
    {
        public NotificationVeryShortDialog() { InitializeComponent(); }

        public NotificationVeryShortDialog(String sNotificationText) : this()
        {
            textBoxNotificationText.Text = sNotificationText;
        }

        public NotificationVeryShortDialog(String sTitleText, String sNotificationText) : this(sNotificationText) { this.Title = sTitleText; }       

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // A true DialogResult makes ShowDialog return true to the caller.
            this.DialogResult = true;
            this.Close();
        }
    }
}
