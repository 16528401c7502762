using System;
using System.ComponentModel;
using System.Windows.Forms;

// Suppress "field is never assigned to" compiler warning for this file.
// Reason: this is a UI control, and Designer-generated controls are assigned in the Initialize method.
#pragma warning disable 0649

namespace Cognex.InSight.Controls.Display.Internal
{
    [ToolboxItem(false)]
    public class PtpTimeSyncControl : UserControl, IPtpTimeSyncStatusView
    {
        private PtpTimeSyncController mController;
        private bool mPtpTimeSyncEnabled;

        public PtpTimeSyncControl()
        {
            InitializeComponent();
        }

        public PtpTimeSyncController Controller
        {
            get
            { return mController; }

            set
            {
                mController = value; 
                // updates the controls
                if (mController != null)
                {
                    mController.StatusView = this;
                }
            }
        }
        
        public PtpTimeSyncStatus State
        {
            set 
            {
                switch (value)
                {
                    default:
                        return;
                    case PtpTimeSyncStatus.Disabled:
                        lblStateResult.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.Disabled;
                        break;
                    case PtpTimeSyncStatus.Faulty:
                        lblStateResult.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.Faulty;
                        break;
                    case PtpTimeSyncStatus.Initialized:
                        lblStateResult.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.Initialized;
                        break;
                    case PtpTimeSyncStatus.Listening:
                        lblStateResult.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.Listening;
                        break;
                    case PtpTimeSyncStatus.Master:
                        lblStateResult.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.Master;
                        break;
                    case PtpTimeSyncStatus.Passive:
                        lblStateResult.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.Passive;
                        break;
                    case PtpTimeSyncStatus.PreMaster:
                        lblStateResult.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.PreMaster;
                        break;
                    case PtpTimeSyncStatus.Slave:
                        lblStateResult.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.Slave;
                        break;
                    case PtpTimeSyncStatus.Uncalibrated:
                        lblStateResult.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.Uncalibrated;
                        break;
                }
            }
        }

        public string LocalClockId 
        {
            set
            {
                lblLocalClockIdResult.Text = value;
            }
        }

        public string CurrentMasterId
        {
            set
            {
                lblMasterIdResult.Text = value;
            }
        }

        public string CurrentGrandMasterId
        {
            set
            {
                lblGrandmasterIdResult.Text = value;
            }
        }

        public float OffsetFromMaster
        {
            set
            {
                // in Nano-seconds
                lblOffsetResult.Text = (value == -1) ? string.Empty : value.ToString();
            }
        }

        public float OneWayDelayFromMaster
        {
            set
            {
                // in Nano-seconds
                lblOneWayDelayResult.Text = (value == -1) ? string.Empty : value.ToString();
            }
        }

        public float DriftToMaster
        {
            set
            {
                lblDriftAdjustmentResult.Text = (value == -1) ? string.Empty : value.ToString();
            }
        }

        public bool PtpTimeSyncEnabled
        {
            get { return mPtpTimeSyncEnabled; }
            set 
            {
                mPtpTimeSyncEnabled = value;

                if (mPtpTimeSyncEnabled)
                {
                    lblSyncStatusResult.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.Synchronized;
                }
                else
                {
                    lblSyncStatusResult.Text = Cognex.InSight.Controls.Display.Resources.InSightDisplay.Unsynchronized;
                }
            }
        }

        public void StartUpdate()
        {
            timer1.Start();
        }

        public void StopUpdate()
        {
            timer1.Stop();
        }

        private void mTimer_Tick(object sender, EventArgs e)
        {
            this.mController.UpdateView();
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Cognex.InSight.Controls.UI.GroupBox grpSyncInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblSyncStatus;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Label lblLocalClockId;
        private System.Windows.Forms.Label lblMasterId;
        private System.Windows.Forms.Label lblGrandmasterId;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.Label lblOneWayDelay;
        private System.Windows.Forms.Label lblSyncStatusResult;
        private System.Windows.Forms.Label lblStateResult;
        private System.Windows.Forms.Label lblLocalClockIdResult;
        private System.Windows.Forms.Label lblMasterIdResult;
        private System.Windows.Forms.Label lblGrandmasterIdResult;
        private System.Windows.Forms.Label lblOffsetResult;
        private System.Windows.Forms.Label lblOneWayDelayResult;
        private System.Windows.Forms.Label lblDriftAdjustmentResult;
        private System.Windows.Forms.Label lblDriftAdjustment;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PtpTimeSyncControl));
            this.lblSyncStatus = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblLocalClockId = new System.Windows.Forms.Label();
            this.lblMasterId = new System.Windows.Forms.Label();
            this.lblGrandmasterId = new System.Windows.Forms.Label();
            this.lblOffset = new System.Windows.Forms.Label();
            this.lblOneWayDelay = new System.Windows.Forms.Label();
            this.lblSyncStatusResult = new System.Windows.Forms.Label();
            this.lblStateResult = new System.Windows.Forms.Label();
            this.lblLocalClockIdResult = new System.Windows.Forms.Label();
            this.lblMasterIdResult = new System.Windows.Forms.Label();
            this.lblGrandmasterIdResult = new System.Windows.Forms.Label();
            this.lblOffsetResult = new System.Windows.Forms.Label();
            this.lblOneWayDelayResult = new System.Windows.Forms.Label();
            this.grpSyncInfo = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblDriftAdjustmentResult = new System.Windows.Forms.Label();
            this.lblDriftAdjustment = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grpSyncInfo)).BeginInit();
            this.grpSyncInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSyncStatus
            // 
            resources.ApplyResources(this.lblSyncStatus, "lblSyncStatus");
            this.lblSyncStatus.Name = "lblSyncStatus";
            // 
            // lblState
            // 
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.Name = "lblState";
            // 
            // lblLocalClockId
            // 
            resources.ApplyResources(this.lblLocalClockId, "lblLocalClockId");
            this.lblLocalClockId.Name = "lblLocalClockId";
            // 
            // lblMasterId
            // 
            resources.ApplyResources(this.lblMasterId, "lblMasterId");
            this.lblMasterId.Name = "lblMasterId";
            // 
            // lblGrandmasterId
            // 
            resources.ApplyResources(this.lblGrandmasterId, "lblGrandmasterId");
            this.lblGrandmasterId.Name = "lblGrandmasterId";
            // 
            // lblOffset
            // 
            resources.ApplyResources(this.lblOffset, "lblOffset");
            this.lblOffset.Name = "lblOffset";
            // 
            // lblOneWayDelay
            // 
            resources.ApplyResources(this.lblOneWayDelay, "lblOneWayDelay");
            this.lblOneWayDelay.Name = "lblOneWayDelay";
            // 
            // lblSyncStatusResult
            // 
            resources.ApplyResources(this.lblSyncStatusResult, "lblSyncStatusResult");
            this.lblSyncStatusResult.Name = "lblSyncStatusResult";
            // 
            // lblStateResult
            // 
            resources.ApplyResources(this.lblStateResult, "lblStateResult");
            this.lblStateResult.Name = "lblStateResult";
            // 
            // lblLocalClockIdResult
            // 
            resources.ApplyResources(this.lblLocalClockIdResult, "lblLocalClockIdResult");
            this.lblLocalClockIdResult.Name = "lblLocalClockIdResult";
            // 
            // lblMasterIdResult
            // 
            resources.ApplyResources(this.lblMasterIdResult, "lblMasterIdResult");
            this.lblMasterIdResult.Name = "lblMasterIdResult";
            // 
            // lblGrandmasterIdResult
            // 
            resources.ApplyResources(this.lblGrandmasterIdResult, "lblGrandmasterIdResult");
            this.lblGrandmasterIdResult.Name = "lblGrandmasterIdResult";
            // 
            // lblOffsetResult
            // 
            resources.ApplyResources(this.lblOffsetResult, "lblOffsetResult");
            this.lblOffsetResult.Name = "lblOffsetResult";
            // 
            // lblOneWayDelayResult
            // 
            resources.ApplyResources(this.lblOneWayDelayResult, "lblOneWayDelayResult");
            this.lblOneWayDelayResult.Name = "lblOneWayDelayResult";
            // 
            // grpSyncInfo
            // 
            this.grpSyncInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpSyncInfo.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.grpSyncInfo, "grpSyncInfo");
            this.grpSyncInfo.Name = "grpSyncInfo";
            this.grpSyncInfo.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpSyncInfo.RootElement.Padding")));
            this.grpSyncInfo.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblSyncStatus, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblOffsetResult, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblOneWayDelayResult, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblStateResult, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMasterIdResult, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblDriftAdjustmentResult, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblState, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblDriftAdjustment, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblLocalClockId, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblGrandmasterIdResult, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblMasterId, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblGrandmasterId, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblOffset, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblOneWayDelay, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblSyncStatusResult, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblLocalClockIdResult, 1, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblDriftAdjustmentResult
            // 
            resources.ApplyResources(this.lblDriftAdjustmentResult, "lblDriftAdjustmentResult");
            this.lblDriftAdjustmentResult.Name = "lblDriftAdjustmentResult";
            // 
            // lblDriftAdjustment
            // 
            resources.ApplyResources(this.lblDriftAdjustment, "lblDriftAdjustment");
            this.lblDriftAdjustment.Name = "lblDriftAdjustment";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.mTimer_Tick);
            // 
            // PtpTimeSyncControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSyncInfo);
            this.Name = "PtpTimeSyncControl";
            ((System.ComponentModel.ISupportInitialize)(this.grpSyncInfo)).EndInit();
            this.grpSyncInfo.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
