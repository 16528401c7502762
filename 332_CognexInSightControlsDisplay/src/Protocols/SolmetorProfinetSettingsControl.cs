using System;
using System.Windows.Forms;
using System.ComponentModel;

using Cognex.InSight.Controls.Edit;

namespace Cognex.InSight.Controls.Display.Protocols
{
    /// <summary>
    /// A user control for changing Profinet settings of an InSight sensor.
    /// </summary>
    [ToolboxItem(false)]
    public partial class SolmetorProfinetSettingsControl : UserControl, IProfinetSettingsView
   {
      SolmetorProfinetSettingsController mController;
      string mStationName = string.Empty;
      bool mStationNameEnabled;

      internal SolmetorInSight InSight
      {
         get
         {
            return mController.InSight;
         }
         set
         {
            mController.InSight = value;
         }
      }

      internal SolmetorProfinetSettings Settings
      {
         get
         {
            return mController.Settings;
         }
         set
         {
            mController.Settings = value;
         }
      }

      internal void OnOK()
      {
         mController.OnCommit();
      }

      /// <summary>
      /// Construct a normal user control to edit Profinet settings
      /// </summary>
      public SolmetorProfinetSettingsControl()
      {
         InitializeComponent();

         mController = new SolmetorProfinetSettingsController(this);
      }

        #region IProfinetSettingsView Members

        /// <summary>
        /// This property indicates whether or not the Station Name is enabled.
        /// The station name will only be used if it is enabled.
        /// </summary>
        public bool StationNameEnabled
        {
            // These setters only store values. The check box and text box change only when
            // UpdateControl runs.
            get { return mStationNameEnabled; }
            set { mStationNameEnabled = value; }
        }

        /// <summary>
        /// Station Name is a string for PROFINET. Has certain formatting requirements.
        /// </summary>
        public string StationName
        {
            get { return mStationName; }
            set { mStationName = value; }
        }
        
        /// <summary>
        /// Refresh the current view.
        /// </summary>
        public void UpdateControl()
        {
            // Writes only when the value differs. Setting Checked runs
            // chkStationNameEnabled_CheckedChanged, which validates the text still on screen. The
            // new name is then written and validated by txtStationName_TextChanged.
            if (chkStationNameEnabled.Checked != mStationNameEnabled)
            {
                chkStationNameEnabled.Checked = mStationNameEnabled;
            }
            if (txtStationName.Text != mStationName)
            {
                txtStationName.Text = mStationName;
            }
            txtStationName.Enabled = mStationNameEnabled;
        }


        /// <summary>
        ///  Changes the OK button to enabled or disabled while working with data validation.
        /// </summary>
        protected virtual void OnCanAcceptChanged(ControlDataValidEventArgs e)
        {
            ControlDataValidEventHandler handler = CanAcceptChanged;
            if (handler != null)
            {
                CanAcceptChanged(this, e);
            }   
        }

        /// <summary>
        /// Contractual obligation from IProfinetSettingsView. The containing control is
        /// to know when this happens.
        /// </summary>
        public event ControlDataValidEventHandler CanAcceptChanged;

        void SetCanAccept(bool value)
        {
            ControlDataValidEventArgs args = new ControlDataValidEventArgs(value);
            OnCanAcceptChanged(args);
        }


        /// <summary>
        /// Runs on every edit, including text written by UpdateControl.
        /// </summary>
        void txtStationName_TextChanged(object sender, EventArgs e)
        {
            string stationName = txtStationName.Text;
            string error;
            bool valid = mController.ValidateStationName(stationName, out error);
            if (!valid && !mStationNameEnabled)
            {
                // A disabled name is not used, so the error is cleared and accept is allowed.
                errStationName.Clear();
                SetCanAccept(true);
            }
            else if (!valid)
            {
                // Inform the error provider that the input for station name is not valid
                errStationName.SetError(txtStationName, error);
                SetCanAccept(false);
            }
            else
            {
                errStationName.Clear();
                // Only valid text reaches mStationName. While the box shows an invalid name,
                // StationName keeps the last valid one.
                mStationName = txtStationName.Text;
                SetCanAccept(true);
            }

        }

        void chkStationNameEnabled_CheckedChanged(object sender, EventArgs e)
        {
            mStationNameEnabled = chkStationNameEnabled.Checked;
            txtStationName.Enabled = mStationNameEnabled;

            // This will ensure if a station name is enabled that Ok is disabled from pressing
            // We force someone to input a valid station name
            if (txtStationName.Enabled == true)
            {
                string error;
                string stationName = txtStationName.Text;
                bool valid = mController.ValidateStationName(stationName, out error);
                if (!valid)
                {
                    SetCanAccept(false);
                    errStationName.SetError(txtStationName, error);
                }
            }
            else
            {
                // A disabled name is not used, so any error is cleared and accept is allowed
                // whatever the text holds.
                errStationName.Clear();
                SetCanAccept(true);
            }


        }
        #endregion
    }
}
