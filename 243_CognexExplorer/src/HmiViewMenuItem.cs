using System;
using System.Diagnostics;

using Cognex.InSight;
using Cognex.InSight.Controls.Authorization;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.NativeMode;
using Cognex.InSight.Extensions;

using Cognex.Explorer.Resources;

namespace Cognex.Explorer
{
    class HmiViewMenuItem : ThemedRadMenuItem, IDynamicSensorMenuItem
    {
        ISolmetorExplorer                               mExplorer;
        Cognex.Explorer.InSight.SolmetorInSightSensor   mSensor;

        public HmiViewMenuItem(ISolmetorExplorer explorer, Cognex.Explorer.InSight.SolmetorInSightSensor sensor) : base(Resources.Explorer.OpenWebBrowserView)
        {
            mExplorer = explorer;
            mSensor = sensor;
        }

        /// <summary>
        /// Opens a short-lived connection that uses password encryption and reads the HMI settings
        /// resource; the connection is disposed before the settings are returned.
        /// </summary>
        private SolmetorHmiSettings FetchHmiSettings(string username, string password)
        {
            using ( var client = new SolmetorNativeModeClient() )
            {
                client.UsePasswordEncryption = true;
                client.Connect(mSensor.IPAddress, username, password);
                return client.GetResource<SolmetorHmiSettings>("/system/settings/hmi");
            }
        }

        /// <summary>
        /// Shows the sensor logon form. It returns false with empty strings only when the user
        /// cancels, and otherwise returns the entered name and password.
        /// </summary>
        private bool TryGetCredentials(out string username, out string password)
        {
            AuthorizationResult result = SensorLogOnForm.Show(new AuthorizationSettings(), null);

            if (result.Result != AuthorizationUIResult.Cancel)
            {
                username = result.UserName;
                password = result.Password;
                return true;
            }
            else
            {
                username = string.Empty;
                password = string.Empty;
                return false;
            }
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            mExplorer = null;
            mSensor = null;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (mSensor == null || mExplorer == null)
            {
                return; 
            }

            string username = mExplorer.Username;
            string password = mExplorer.Password;
            
            // Starts true only to enter the loop. Each pass clears it, so the loop repeats only
            // when the invalid-logon handler gets new credentials from the user.
            bool retriedCredentials = true;

            while (retriedCredentials)
            {
                try
                {
                    retriedCredentials = false;
                    SolmetorHmiSettings settings = FetchHmiSettings(username, password);

                    if (settings != null)
                    {
                        if (settings.ServerEnabled)
                        {
                            // The URL combines the sensor's IP address with the port from the
                            // settings; Process.Start hands it to the shell, which opens it in the
                            // default browser.
                            string browserCommand = string.Format("http://{0}:{1}", mSensor.IPAddress, settings.PortNumber);
                            Process.Start(browserCommand);
                        }
                        else
                        {
                            SolmetorMessageBox.Show(Resources.Explorer.HMIServerNotEnabled, Resources.Explorer.Error);
                        }
                    }
                    else
                    {
                        SolmetorMessageBox.Show(Resources.Explorer.ErrorRetrievingHMISettings, Resources.Explorer.Error);
                    }
                }
                catch (SolmetorInvalidLogonException)
                {
                    SolmetorMessageBox.Show(string.Format(Resources.Explorer.HMILogOnError, mSensor.Name), Resources.Explorer.LogOnFailedCaption);
                    retriedCredentials = TryGetCredentials(out username, out password);
                }
                catch (Exception ex)
                {
                    SolmetorMessageBox.Show(string.Format(Resources.Explorer.ShowWebBrowserViewGenericError, ex.Message), Resources.Explorer.Error);
                }
            }
        }
    }
}
