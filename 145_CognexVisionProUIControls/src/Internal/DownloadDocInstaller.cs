/*
 * A WPF dialog that shows a message, a URL the user can copy and a button that opens a second,
 * separate URL. The constructor fills in the label, title, URL box and icons and keeps the base
 * URL for later. Copy places the displayed text on the clipboard, Try opens the base URL, and OK
 * closes the window. When copying or opening fails, the user sees a message box and no exception
 * leaves the handler.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace Cognex.VisionProUI.Controls.Internal
{
    public partial class DownloadDocInstaller : Window
    {
        private readonly string _baseDocUrl;

        public DownloadDocInstaller(string message, string caption, string baseDocUrl, string installerUrl)
        {
            InitializeComponent();
            this.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240));

            MessageLabel.Content = message;
            Title = caption;

            UrlText.Text = installerUrl;

            // The window icon is the system warning icon and the image inside the dialog is the
            // information icon; Int32Rect.Empty converts each whole native icon.
            Icon = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Warning.Handle, Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            Image.Source = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Information.Handle, Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

            _baseDocUrl = baseDocUrl;
        }

        private void CopyButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty box is skipped, so the clipboard is left unchanged and no message
                // appears.
                if (!string.IsNullOrEmpty(UrlText.Text))
                {
                    Clipboard.SetText(UrlText.Text);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to copy url " + UrlText.Text);
            }
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TryButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // UseShellExecute hands the URL to the system's default handler instead of running
                // it as an executable path.
                Process.Start(new ProcessStartInfo(_baseDocUrl){UseShellExecute = true});
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to open url " + _baseDocUrl, "Please check Internet Connection.",
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
