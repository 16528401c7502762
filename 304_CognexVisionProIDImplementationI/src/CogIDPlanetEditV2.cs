using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.ID.Implementation.Resources;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    /// <summary>
    /// Edit control used for <see cref="CogIDPlanetV2"/> subjects.
    /// To create a new <see cref="CogIDPlanetEditV2"/>, drop a Cognex CVPIDControls.CogIDPlanetEditV2  
    /// control from the toolbox onto your form.
    /// </summary>
    /// <remarks>
    /// The control will display the configurable attributes of a <see cref="CogIDPlanetV2"/>.
    /// </remarks>
    /// <example>
    /// <code source="../../Programming/CodeDomeSamples/CS/IDControlSample.cs" region="IdMain" />
    /// <code source="../../Programming/CodeDomeSamples/VB/IDControlSample.vb" region="IdMain" />
    /// </example>
    /// <seealso cref="CogIDWithLengthRangeEditBase"/>
    /// <seealso cref="CogIDI2Of5EditV2"/>
    public class CogIDPlanetEditV2 : CogIDWithLengthRangeEditBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkTransmitChecksum;

		/// <summary>
		/// Constructs a default edit control
		/// </summary>
		public CogIDPlanetEditV2() : this(false, false)
		{
		}

        /// <summary>
        /// Constructs an edit control.
        /// </summary>
        /// <param name="subjectInUse">Initial value of <see cref="CogEditControlBaseV2.SubjectInUse"/>.</param>
        /// <param name="enableDelegateQueuing">Initial value of <see cref="CogEditControlBaseV2.DelegateQueuingEnabled"/>.</param>
        public CogIDPlanetEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing, 5, 12)
		{
			// The trailing 5 and 12 are passed to the length-range base for this family.
			InitializeComponent();
			LocalizeStrings();
			SubjectInUse = subjectInUse;
		}

		private void LocalizeStrings()
		{
			// Must follow InitializeComponent, which creates the checkbox.
			chkTransmitChecksum.Text = LocalizeString("RkTransmitChecksumChar");

			// Set the tool tips
			mToolTips.SetToolTip(chkTransmitChecksum, LocalizeString("RkTransmitChecksumCharTip"));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed path releases the designer container; the base dispose runs either
			// way.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support 
		/// </summary>
		private void InitializeComponent()
		{
            this.chkTransmitChecksum = new System.Windows.Forms.CheckBox();
            this.pnlBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.chkTransmitChecksum);
            this.pnlBasePanel.Controls.SetChildIndex(this.chkTransmitChecksum, 0);
            // 
            // chkTransmitChecksum
            // 
            this.chkTransmitChecksum.AutoSize = true;
            this.chkTransmitChecksum.Dock = System.Windows.Forms.DockStyle.Top;
            this.mElectricProvider.SetElectric(this.chkTransmitChecksum, true);
            this.chkTransmitChecksum.Location = new System.Drawing.Point(9, 0);
            this.chkTransmitChecksum.Name = "chkTransmitChecksum";
            this.mPropertyProvider.SetPath(this.chkTransmitChecksum, "TransmitCheckChar");
            this.chkTransmitChecksum.Size = new System.Drawing.Size(313, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTransmitChecksum, Cognex.VisionPro.CogSubjectInUseModeConstants.DoNotPutControlInUse);
            this.chkTransmitChecksum.TabIndex = 14;
            this.chkTransmitChecksum.Text = "~Transmit Checksum Character";
            this.chkTransmitChecksum.UseVisualStyleBackColor = true;
            // 
            // CogIDPlanetEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CogIDPlanetEditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
