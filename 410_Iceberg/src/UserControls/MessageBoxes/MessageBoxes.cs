using System;
using System.Windows;
using Iceberg.Data;
using Iceberg.Localization;

namespace Iceberg.UserControls.MessageBoxes
{
    /// <summary>Shows an error to the user.</summary>
    public static class ErrorBox
    {
        public static void Show(string title, string message) =>
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);

        public static void Show(Exception exception) =>
            Show(LocalizationManager.Translate("InstallationError"), exception?.Message);
    }

    /// <summary>Shows a notice to the user.</summary>
    public static class InfoBox
    {
        public static void Show(string title, string message) =>
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Information);
    }

    /// <summary>Asks the user a yes/no question; the box starts on <paramref name="defaultDecision"/>.</summary>
    public static class ConfirmBox
    {
        public static bool Show(string title, string message, Decide defaultDecision) =>
            MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question,
                defaultDecision == Decide.Yes ? MessageBoxResult.Yes : MessageBoxResult.No) == MessageBoxResult.Yes;
    }
}
