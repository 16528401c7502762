/*
 * Asks the user, in a localized confirmation box passed Decide.No, whether to abandon setup, and
 * ends the process with exit code 1 when they confirm.
 */
using System;
using Cognex.ServiceLocator;
using Iceberg.Data;
using Iceberg.Enums;
using Iceberg.Services;
using Iceberg.Localization;
using Iceberg.UserControls.MessageBoxes;
using Iceberg.Windows;

namespace Iceberg.Utils
{
    public static class ExitIntent
    {
        public static bool WantToExit()
        {
            var caption = LocalizationManager.Translate("Confirmation");
            var message = LocalizationManager.Translate("AreYouSureYouWantToExitThisWillInterruptTheSetupProgress");
            return ConfirmBox.Show(caption, message, Decide.No);
        }

        public static void Check()
        {
            // Any exception thrown while showing the box is swallowed, so the process simply keeps
            // running.
            try
            {
                if (WantToExit())
                {
                    Environment.Exit(1);
                }
            }
            catch (Exception){}
        }
    }
}
