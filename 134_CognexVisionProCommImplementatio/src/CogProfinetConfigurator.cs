/*
 * Lets a user view and edit the persisted PROFINET station-name settings of the comm card assigned
 * as Subject. Assigning a different Subject runs InitialSetup. It takes the card's FfpAccess,
 * creates the network data model if none exists yet, and subscribes to the model's
 * ProfinetConfigChanged event. The config read from the model is kept as a baseline. Edits are
 * compared with it to enable Apply and Cancel; Apply writes a new config built from the controls,
 * and Cancel restores the controls from the baseline. Each event handler re-invokes itself on the
 * UI thread when it is called from another thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Comm.Implementation;
using Cognex.VisionPro.Comm;

namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    [ToolboxItem(true)]
    public partial class CogProfinetConfigurator : UserControl
    {
        private CogCommCard mSubject;
        private CogFfpAccess mFFPAccess;

        /// <summary>
        /// Last config read from the model: the baseline that edits are compared against and that
        /// Cancel restores. It stays null until a read returns a config.
        /// </summary>
        private CogNdmProfinetConfig mProfinetSettings;
        /// <summary>
        /// Static, so all instances share one model. The first instance whose card has FfpAccess
        /// creates it, and later Subjects reuse it even when they are a different card.
        /// </summary>
        private static CogNdmProfinet mGNDMProfinet;

        public CogProfinetConfigurator()
        {
            this.InitializeComponent();
            // Unsubscribing on dispose matters because the shared static model would otherwise
            // keep a reference to this disposed control through its event.
            this.Disposed += new EventHandler(ConfiguratorDisposed);
        }

        private void ConfiguratorDisposed(object sender, EventArgs e)
        {
            if (mGNDMProfinet != null)
            {
                mGNDMProfinet.ProfinetConfigChanged -= new CogNdmProfinetConfigChangedEventHandler(ProfinetConfigChangedEvent);
            }
        }

        public CogCommCard Subject
        {
            get
            {
                return mSubject;
            }
            set
            {
                // Assigning the same card again does nothing, so setup and the config read run
                // only when the card changes.
                if (mSubject != value)
                {
                    mSubject = value;
                    InitialSetup();
                }
            }
        }

        private void chkStationName_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Re-enters this handler on the UI thread and returns, so the controls are touched
                // only from the thread that owns them.
                this.Invoke(new Action<object, EventArgs>(chkStationName_CheckedChanged), sender, e);
                return;
            }

            chkStationNameCheckedChanged();
        }

        private void txtStationName_TextChanged(Object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(txtStationName_TextChanged), sender, e);
                return;
            }

            txtStationNameTxtChanged();
        }

        private void btnApplyProfinet_Click(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(btnApplyProfinet_Click), sender, e);
                return;
            }

            btnApplyProfinetClick();
        }

        private void btnCancelProfinet_Click(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, EventArgs>(btnCancelProfinet_Click), sender, e);
                return;
            }

            btnCancelProfinetClick();
        }

        private void ProfinetConfigChangedEvent(object sender, CogNdmProfinetConfigChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, CogNdmProfinetConfigChangedEventArgs>(ProfinetConfigChangedEvent), sender, e);
                return;
            }

            ReadAndApplyProfinetConfigSettings();
        }

        private void InitialSetup()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { InitialSetup(); }));
                return;
            }

            if (mSubject != null)
            {
                mFFPAccess = mSubject.FfpAccess;
            }

            // A missing FfpAccess only shows an error and setup goes on; the check box is still
            // enabled at the end. With a null Subject, mFFPAccess keeps the previous card's value.
            if (mFFPAccess == null)
            {
                ErrMsgDisplay("Error", "FFP is not suported.");
            }

            if (mGNDMProfinet == null && mFFPAccess != null)
            {
                mGNDMProfinet = (CogNdmProfinet)mFFPAccess.CreateNetworkDataModelProfinet();
            }

            if (mGNDMProfinet != null)
            {
                // Removing before adding leaves exactly one subscription per instance, however
                // often Subject changes.
                mGNDMProfinet.ProfinetConfigChanged -= new CogNdmProfinetConfigChangedEventHandler(ProfinetConfigChangedEvent);
                mGNDMProfinet.ProfinetConfigChanged += new CogNdmProfinetConfigChangedEventHandler(ProfinetConfigChangedEvent);

                ReadAndApplyProfinetConfigSettings();
            }

            this.chkStationName.Enabled = true;
        }

        private void ReadAndApplyProfinetConfigSettings()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { ReadAndApplyProfinetConfigSettings(); }));
                return;
            }

            if (mGNDMProfinet != null)
            {
                // The baseline is stored before the controls are written. Any change to Checked or
                // Text fires the CheckedChanged and TextChanged handlers, and these then compare
                // against the new values.
                mProfinetSettings = mGNDMProfinet.GetProfinetConfig();
            }

            // When there is no model, a previously read baseline, if any, is applied again.
            if (mProfinetSettings != null)
            {
                chkStationName.Checked = mProfinetSettings.UseStationName;
                txtStationName.Text = mProfinetSettings.StationName;
            }
        }

        private void WriteProfinetConfigSettings()
        {
            if (mGNDMProfinet != null)
            {
                // A fresh object is filled from the controls and the baseline is not modified, so
                // mProfinetSettings keeps the persisted values until the next read.
                CogNdmProfinetConfig tmpProfinetConfig = new CogNdmProfinetConfig();

                tmpProfinetConfig.StationName = txtStationName.Text;
                tmpProfinetConfig.UseStationName = chkStationName.Checked;

                mGNDMProfinet.SetProfinetConfig(tmpProfinetConfig);
            }
        }

        private void EnableDisableBtns(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(EnableDisableBtns), enabled);
                return;
            }

            this.btnCancelProfinet.Enabled = enabled;
            this.btnApplyProfinet.Enabled = enabled;
        }

        private void ErrMsgDisplay(string errCaption, string msg)
        {
            MessageBox.Show(msg, errCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        private void btnCancelProfinetClick()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { btnCancelProfinetClick(); }));
                return;
            }

            if (mProfinetSettings != null)
            {
                chkStationName.Checked = mProfinetSettings.UseStationName;
                txtStationName.Text = mProfinetSettings.StationName;

                EnableDisableBtns(false);
            }
        }

        private void btnApplyProfinetClick()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { btnApplyProfinetClick(); }));
                return;
            }

            // A station name is required even when Use Station Name is unchecked.
            if (string.IsNullOrEmpty(txtStationName.Text))
            {
                ErrMsgDisplay("Error", "Station Name field is missing.");
                return;
            }

            try
            {
                WriteProfinetConfigSettings();
                // The buttons are disabled only after the write returns; on any exception they
                // stay enabled and the message is shown. The baseline is not updated here. It
                // changes only when ReadAndApplyProfinetConfigSettings runs, for example on
                // ProfinetConfigChanged.
                EnableDisableBtns(false);
            }
            catch (ArgumentNullException err)
            {
                ErrMsgDisplay("Error", err.Message);
            }
            catch (CogFfpInvalidOperationException err)
            {
                ErrMsgDisplay("Error", err.Message);
            }
            catch (System.Exception err)
            {
                ErrMsgDisplay("Error", err.Message);
            }

        }

        private void txtStationNameTxtChanged()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { txtStationNameTxtChanged(); }));
                return;
            }

            // Only the name is compared here. For example, with baseline name "A", typing "B"
            // enables both buttons and typing "A" again disables them.
            if ((mProfinetSettings != null) && (mProfinetSettings.StationName.Equals(txtStationName.Text)))
            {
                EnableDisableBtns(false);
                return;
            }

            EnableDisableBtns(true);
        }

        private void chkStationNameCheckedChanged()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { chkStationNameCheckedChanged(); }));
                return;
            }

            // The buttons follow only whether the check state differs from the baseline; with no
            // baseline they stay disabled.
            if ((mProfinetSettings != null) && (chkStationName.Checked != mProfinetSettings.UseStationName))
            {
                EnableDisableBtns(true);
            }
            else
            {
                EnableDisableBtns(false);
            }

            // Unchecking makes the name read-only without clearing it. Checking makes it editable
            // and resets it to the persisted name, which can trigger the TextChanged comparison.
            if (chkStationName.Checked == false)
            {
                txtStationName.ReadOnly = true;
            }
            else
            {
                txtStationName.ReadOnly = false;
                if (mProfinetSettings != null)
                {
                    txtStationName.Text = mProfinetSettings.StationName;
                }
            }
        }
    }
}
