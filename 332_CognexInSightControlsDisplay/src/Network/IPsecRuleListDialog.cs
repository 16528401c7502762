using System;
using System.Windows.Forms;

using Cognex.Common;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Network
{
    /// <summary>
    /// A dialog wrapper for the IPsecRuleListControl
    /// </summary>
    internal partial class IPsecRuleListDialog : Cognex.InSight.Controls.UI.Dialog
    {
        /// <summary>
        /// Default constructor, initializes the component
        /// </summary>
        public IPsecRuleListDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the camera
        /// </summary>
        public SolmetorInSight InSight
        {
            set
            {
                // The control receives the camera before the title is built, so a failure in the
                // title code does not affect the control.
                ctrlIpSecRuleList.InSight = value;

                SolmetorInSight validSensor = value;
                if (validSensor != null)
               {
                    try
                    {
                        string sensorHostNameOrIP = validSensor.Sensor.HostName;
                        // The title format takes the host name and the current title. An exception
                        // here is only logged, which leaves the title unchanged.
                        Text = String.Format(InSightDisplay.AddEditIPsecRuleDialogTitle, sensorHostNameOrIP, Text);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHelper.Log(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Set the underlying Solmetor IPsec rules collection object being displayed and edited.
        /// </summary>
        public SolmetorIPsecRuleCollection Subject
        {
            set
            {
                ctrlIpSecRuleList.Subject = value;
            }
        }

        /// <summary>
        /// OnClosing override
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Rules are committed to the caller's collection only when the dialog closes with OK.
            // Cancel discards the edits.
            if (DialogResult == DialogResult.OK)
            {  
                ctrlIpSecRuleList.OnOK();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Dispose override
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
