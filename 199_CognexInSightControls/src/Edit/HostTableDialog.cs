using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Explorer;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// Dialog used for selecting known hosts.
    /// </summary>
    public class HostTableDialog : Dialog, IFenvavelPermissionBased
    {
        /// <summary>Constructs a new HostTableDialog.</summary>
        public HostTableDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets whether <see cref="Cognex.InSight.Sensor.SolmetorHostTableEntry.ApplicationIconBitmap"/>
        /// can be edited when adding a new entry to the host table.
        /// </summary>
        public bool AllowIconToBeSpecified
        {
            get { return ctlHostTable.AllowIconToBeSpecified; }
            set { ctlHostTable.AllowIconToBeSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the settings object (contains known sensors, ...).
        /// </summary>
        /// <remarks>
        /// If you use the <see cref="HostTableCollection"/> property instead, then host table is managed internally
        /// rather than through the settings (and the host table dialog becomes editing a standalone host table rather
        /// than the host table included in the settings).
        /// </remarks>
        public SolmetorSettings Settings
        {
            get
            {
                return mSettings;
            }

            set
            {
                mSettings = value;
                if (mSettings != null)
                {
                    // Both branches are needed so that clearing Settings also clears the control's
                    // network settings rather than leaving those of the previous settings object
                    // in place.
                    ctlHostTable.NetworkSettings = mSettings.NetworkSettings;
                }
                else
                {
                    ctlHostTable.NetworkSettings = null;
                }

                // The title uses mHostName, which is only filled when InSight is set; with no
                // InSight assigned yet the title starts with an empty host name.
                Text = string.Format("{0} - {1}", mHostName, Cognex.InSight.Explorer.Resources.Resource.InSightHostTableTitleString);
                // Setting Settings always switches the help topic to the InSight host table topic,
                // so the last of Settings or HostTableCollection to be set decides both the title
                // and the help topic.
                HelpKeyword = Resources.EditControls.InSightHostTable_HelpKeyword;
            }
        }

        /// <summary>
        /// Gets or sets an InSight that can be updated with the changes from the host table.
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }

            set
            {
                if (mInSight != null)
                {
                    // Unhook from the previous InSight first so a replaced sensor can no longer
                    // close this dialog through its StateChanged event.
                    mInSight.StateChanged -= mInSight_StateChanged;
                }

                mInSight = value;
                if (mInSight != null)
                {
                    mInSight.StateChanged += mInSight_StateChanged;
                    try
                    {
                        // Reading the host name may throw; the failure is only logged, and
                        // mHostName keeps its earlier value so the dialog still opens.
                        mHostName = mInSight.Sensor.HostName;
                    }
                    catch (Exception exception)
                    {
                        ExceptionHelper.Log(exception);
                    }
                }

                // Pass on the original value, null included, so the inner control and the
                // permission state always follow the current InSight.
                ctlHostTable.InSight = value;
                this.UpdatePermissionsFromInSight(value);
            }
        }

        /// <summary>
        /// Gets or sets the SolmetorHostTableCollection for this host table.
        /// </summary>
        /// <remarks>
        /// If the host table is not set via this property, then the host table is managed through the sensor's
        /// settings object. Do not use both the Settings and this HostTableCollection property.
        /// </remarks>
        public SolmetorHostTableCollection HostTableCollection
        {
            get
            {
                return ctlHostTable.HostTableCollection;
            }

            set
            {
                ctlHostTable.HostTableCollection = value;
                // A standalone host table gets the Explorer title and help topic instead of the
                // InSight ones chosen in Settings.
                Text = Cognex.InSight.Explorer.Resources.Resource.ExplorerHostTableTitleString;
                HelpKeyword = Resources.EditControls.ExplorerHostTable_HelpKeyword;
            }
        }

        /// <summary>
        /// Gets or sets the maximum entries allowed in Host Table.
        /// </summary>
        public int MaxEntries
        {
            get
            {
                return ctlHostTable.MaxEntries;
            }

            set
            {
                ctlHostTable.MaxEntries = value;
            }
        }

        /// <summary>
        /// Gets or sets the help keyword.
        /// </summary>
        public string HelpKeyword
        {
            get
            {
                return mHelpKeyword;
            }

            set
            {
                mHelpKeyword = value;
                ctlHostTable.HelpKeyword = value;
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting InSight to null here removes the StateChanged handler, so a disposed
                // dialog is not kept alive or closed by the sensor.
                InSight = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <inheritdoc/>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Changes are committed only when the close was not cancelled and the result is OK;
            // Cancel or closing the window drops them.
            if (!e.Cancel && DialogResult == DialogResult.OK)
            {
                // This runs after base.OnFormClosing, so any FormClosing handler gets the chance
                // to cancel before anything is committed.
                ctlHostTable.OnOK();
            }
        }

        private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            // Losing the sensor connection closes the dialog, because the host table can no longer
            // be applied to that InSight.
            if (e.State == SolmetorInSightState.Disconnected)
            {
                Close();
            }
        }

        private void HostTableDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, mHelpKeyword);
        }

        void IFenvavelPermissionBased.UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // When connected to an InSight, its user and the "IS.CFG" permission decide; otherwise
            // the Explorer user and "ISE.CFG" are checked.
            if (InSight != null)
            {
                this.UpdatePermissions(inSightUser, false);
                return;
            }

            this.UpdatePermissions(explorerUser, true);
        }

        /// <summary>Updates the host table and buttons based on the current user and permissions.</summary>
        /// <param name="user">The current user.</param>
        /// <param name="checkIsePermissions">Whether to check permissions "ISE.CFG" and not "IS.CFG".</param>
        public void UpdatePermissions(ISolmetorConnectedUser user, bool checkIsePermissions)
        {
            // Only allow changes if the user has modify permission.
            ctlHostTable.UpdatePermissions(user, checkIsePermissions);

            if (checkIsePermissions)
            {
                // The same permission gates both the table and the OK button, so a user who may
                // not modify can neither edit the table nor commit it. user must not be null here.
                ctlHostTable.Enabled = pnlOkayCancel.OkEnabled = user.HasModifyPermission("ISE.CFG");
            }
            else
            {
                ctlHostTable.Enabled = pnlOkayCancel.OkEnabled = user.HasModifyPermission("IS.CFG");
            }
        }

        private SolmetorSettings mSettings;
        private SolmetorInSight mInSight;
        private string mHostName = "";
        private string mHelpKeyword = Resources.EditControls.HostTableDialogHelpTopic;

        private System.ComponentModel.IContainer components;
        private HostTableControl ctlHostTable;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostTableDialog));
            this.ctlHostTable = new Cognex.InSight.Controls.Edit.HostTableControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlHostTable
            // 
            resources.ApplyResources(this.ctlHostTable, "ctlHostTable");
            this.ctlHostTable.HelpKeyword = null;
            this.ctlHostTable.HostTableCollection = null;
            this.ctlHostTable.InSight = null;
            this.ctlHostTable.MaxEntries = 32;
            this.ctlHostTable.Name = "ctlHostTable";
            this.ctlHostTable.NetworkSettings = null;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ctlHostTable, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            // 
            // HostTableDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HostTableDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new HelpEventHandler(this.HostTableDialog_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
