/*
 * Edits a Postnet subject through a checkbox bound to the "TransmitCheckChar" property and a combo
 * box bound to "Type", both added to the panel inherited from CogIDEditBase. The values 5 and 14
 * are passed unchanged to the length-range base constructor. InitializeComponent creates and binds
 * the controls. LocalizeStrings then replaces the "~" placeholder texts with localized strings and
 * sets the tooltips. The caller's SubjectInUse value is applied last, because the base is built
 * with false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.ID.Implementation.Resources;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    /// <summary>
    /// Edit control used for <see cref="CogIDPostNetV2"/> subjects.
    /// To create a new <see cref="CogIDPostnetEditV2"/>, drop a Cognex CVPIDControls.CogIDPostnetEditV2 
    /// control from the toolbox onto your form.
    /// </summary>
    /// <remarks>
    /// The control will display the configurable attributes of a <see cref="CogIDPostNetV2"/>.
    /// </remarks>
    /// <example>
    /// <code source="../../Programming/CodeDomeSamples/CS/IDControlSample.cs" region="IdMain" />
    /// <code source="../../Programming/CodeDomeSamples/VB/IDControlSample.vb" region="IdMain" />
    /// </example>
    /// <seealso cref="CogIDWithLengthRangeEditBase"/>
    /// <seealso cref="CogIDI2Of5EditV2"/>
    public class CogIDPostnetEditV2 : CogIDWithLengthRangeEditBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkTransmitChecksum;
		private System.Windows.Forms.ComboBox cboPostnetType;
		private System.Windows.Forms.Label lblPostnetType;

        /// <summary>
        /// Constructs a default edit control.
        /// </summary>
        public CogIDPostnetEditV2() : this(false, false)
		{
		}

        /// <summary>
        /// Constructs an edit control.
        /// </summary>
        /// <param name="subjectInUse">Initial value of <see cref="CogEditControlBaseV2.SubjectInUse"/>.</param>
        /// <param name="enableDelegateQueuing">Initial value of <see cref="CogEditControlBaseV2.DelegateQueuingEnabled"/>.</param>
        public CogIDPostnetEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing, 5, 14)
		{
			// LocalizeStrings dereferences chkTransmitChecksum, lblPostnetType and cboPostnetType,
			// which are null until InitializeComponent creates them, so these two calls cannot be
			// swapped.
			InitializeComponent();
			LocalizeStrings();
			SubjectInUse = subjectInUse;
		}

		private void LocalizeStrings()
		{
			chkTransmitChecksum.Text = LocalizeString("RkTransmitChecksumChar");
			lblPostnetType.Text = LocalizeString("RkPostnetType");

			// Set the tool tips
			mToolTips.SetToolTip(chkTransmitChecksum, LocalizeString("RkTransmitChecksumCharTip"));
			mToolTips.SetToolTip(cboPostnetType, LocalizeString("RkPostnetTypeTip"));
		}
		
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is never assigned in InitializeComponent, so it can be null here, and
				// the check keeps Dispose from throwing a NullReferenceException.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call sits outside the disposing check, so it runs on both the
			// explicit-dispose path and the finalizer path.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support 
		/// </summary>
		private void InitializeComponent()
		{
            this.chkTransmitChecksum = new System.Windows.Forms.CheckBox();
            this.lblPostnetType = new System.Windows.Forms.Label();
            this.cboPostnetType = new System.Windows.Forms.ComboBox();
            this.pnlBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.cboPostnetType);
            this.pnlBasePanel.Controls.Add(this.lblPostnetType);
            this.pnlBasePanel.Controls.Add(this.chkTransmitChecksum);
            this.pnlBasePanel.Controls.SetChildIndex(this.chkTransmitChecksum, 0);
            this.pnlBasePanel.Controls.SetChildIndex(this.lblPostnetType, 0);
            this.pnlBasePanel.Controls.SetChildIndex(this.cboPostnetType, 0);
            // 
            // chkTransmitChecksum
            // 
            this.chkTransmitChecksum.AutoSize = true;
            this.chkTransmitChecksum.Dock = System.Windows.Forms.DockStyle.Top;
            this.mElectricProvider.SetElectric(this.chkTransmitChecksum, true);
            this.chkTransmitChecksum.Location = new System.Drawing.Point(9, 48);
            this.chkTransmitChecksum.Name = "chkTransmitChecksum";
            this.mPropertyProvider.SetPath(this.chkTransmitChecksum, "TransmitCheckChar");
            this.chkTransmitChecksum.Size = new System.Drawing.Size(313, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTransmitChecksum, Cognex.VisionPro.CogSubjectInUseModeConstants.DoNotPutControlInUse);
            this.chkTransmitChecksum.TabIndex = 13;
            this.chkTransmitChecksum.Text = "~Transmit Checksum Character";
            this.chkTransmitChecksum.UseVisualStyleBackColor = true;
            // 
            // lblPostnetType
            // 
            this.lblPostnetType.AutoSize = true;
            this.lblPostnetType.Location = new System.Drawing.Point(9, 72);
            this.lblPostnetType.Name = "lblPostnetType";
            this.lblPostnetType.Size = new System.Drawing.Size(80, 13);
            this.lblPostnetType.TabIndex = 14;
            this.lblPostnetType.Text = "~Postnet Type:";
            // 
            // cboPostnetType
            // 
            this.cboPostnetType.FormattingEnabled = true;
            this.cboPostnetType.Location = new System.Drawing.Point(12, 88);
            this.cboPostnetType.Name = "cboPostnetType";
            this.mPropertyProvider.SetPath(this.cboPostnetType, "Type");
            this.cboPostnetType.Size = new System.Drawing.Size(187, 21);
            this.cboPostnetType.TabIndex = 15;
            // 
            // CogIDPostnetEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CogIDPostnetEditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
