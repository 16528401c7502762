/*
 * A menu item that, when clicked, connects to the sensor's IP address in native mode with the
 * explorer's current username and password, using password encryption. It then sends the command
 * asking the device to format its SD card. The connection is disposed right after sending, and any
 * exception is shown in a message box.
 */
using System;

using Cognex.InSight;
using Cognex.InSight.NativeMode;
using Cognex.InSight.Controls.Internal;

namespace Cognex.Explorer
{
    class FormatSDCardMenuItem : ThemedRadMenuItem, IDynamicSensorMenuItem
    {
        ISolmetorExplorer    mExplorer;
        Cognex.Explorer.InSight.SolmetorInSightSensor   mSensor;

        public FormatSDCardMenuItem(ISolmetorExplorer explorer, Cognex.Explorer.InSight.SolmetorInSightSensor sensor) : base("Format SD Card")
        {
            mExplorer = explorer;
            mSensor = sensor;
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
            // Both references are cleared on disposal, so clicks after that do nothing.
            if (mSensor == null || mExplorer == null)
            {
                return; 
            }
            try
            {
                using ( SolmetorNativeModeClient Client = new SolmetorNativeModeClient() )
                {
                    Client.UsePasswordEncryption = true;
                    Client.Connect(mSensor.IPAddress, mExplorer.Username, mExplorer.Password);
                    Client.SendCommand("ev SetSystemConfig(\"FormatSDCard\")");
                }
            }
            catch (Exception ex)
            {
                SolmetorMessageBox.Show( ex.Message, "Error");
            }
        }
    }
}
