/*
 * Opens, in Internet Explorer, the admin web page from the network server information looked up
 * for a host, and shows an error box when the host is null or the browser cannot be started.
 */
namespace Cognex.Explorer
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    using Cognex.InSight;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.UserAccess;
    using Cognex.InSight.UserAccess.Internal;

    internal static class CnsHelpers
    {
        /// <summary>
        /// Returns true only after the browser process has been started.
        /// </summary>
        internal static bool TryOpenCnsManager(Uri host)
        {
            if (host == null)
            {
                SolmetorMessageBox.Show(
                    Resources.Explorer.UnableToConnectToFenvavel,
                    Resources.Explorer.Error,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            NetworkServerInformation info = SolmetorUserAccessFactory.GetAnyLdapServerInfo(host, false);

            // Both services must be up. Failing here returns false without showing a message,
            // unlike the null-host and launch-failure paths.
            if ((info == null) || !info.IsLdapServerUp || !info.IsControlServiceUp)
            {
                return false;
            }

            try
            {
                Process.Start("IExplore.exe", info.AdminUiUri.ToString());
                return true;
            }
            catch (Exception e)
            {
                string message = string.Format(Resources.Explorer.FenvavelErrorFailedToOpenIExploreExe, e.Message);

                SolmetorMessageBox.Show(message, Resources.Explorer.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
