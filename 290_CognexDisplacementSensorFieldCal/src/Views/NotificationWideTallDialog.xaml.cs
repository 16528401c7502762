/*
 * Same notification pattern as the short dialog but a separate window class. Constructor chaining
 * ensures the XAML controls exist before text is assigned.
 */
using System.Windows;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    public partial class NotificationWideTallDialog : Window
    {
        public NotificationWideTallDialog() { InitializeComponent(); }

        public NotificationWideTallDialog(string sNotificationText) : this()
        {
            textBoxNotificationText.Text = sNotificationText;
        }

        /// <summary>
        /// Sets the message through the one-argument constructor first, then replaces the window's
        /// title.
        /// </summary>
        public NotificationWideTallDialog(string sTitleText, string sNotificationText) : this(sNotificationText) { this.Title = sTitleText; }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
