using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.ID.Implementation.Resources;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
	/// <summary>
	/// Edit control used for <see cref="CogIDPDF417V2"/> subjects. This control allows the user to
	/// edit the configurable attributes of a <see cref="CogIDPDF417V2"/> subject. 
    /// To create a new <see cref="CogIDPDF417EditV2"/>, drop a Cognex CVPIDControls.
    /// CogIDPDF417EditV2 control from the toolbox onto your form. 
    /// </summary>
	/// <remarks> 
	/// The control will display the configurable attributes of a <see cref="CogIDPDF417V2"/>
	/// </remarks>
    /// <example>
    /// <code source="../../Programming/CodeDomeSamples/CS/IDControlSample.cs" region="IdMain" />
    /// <code source="../../Programming/CodeDomeSamples/VB/IDControlSample.vb" region="IdMain" />
    /// </example>
    /// <seealso cref="CogIDPDF417V2"/>
	public class CogIDPDF417EditV2 : CogIDEditBase
	{
		#region Private data members
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cboPDF417Type;
		private System.Windows.Forms.Label lblPDF417Type;
		#endregion

        /// <summary>
        /// Constructs a new <see cref="CogIDPDF417EditV2"/>.
        /// </summary>
		public CogIDPDF417EditV2() : this(false, false)
		{
		}

        /// <summary>
        /// Constructs a new <see cref="CogIDPDF417EditV2"/>.
        /// </summary>
        /// <param name="subjectInUse">Initial value of <see cref="CogEditControlBaseV2.SubjectInUse"/>.</param>
        /// <param name="enableDelegateQueuing">Initial value of <see cref="CogEditControlBaseV2.DelegateQueuingEnabled"/>.</param>
        public CogIDPDF417EditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			InitializeComponent();
			// Calls the private parameterless overload below, not the static keyed LocalizeString
			// of the base.
			LocalizeString();
			SubjectInUse = subjectInUse;
		}

		private void LocalizeString()
		{
			lblPDF417Type.Text = LocalizeString("RkPDF417Type");

			// Hashtable.Add throws on a duplicate key, so each PDF type may appear only once in
			// this table.
			Hashtable pdfTable = new Hashtable();
			pdfTable.Add(CogIDPDFTypeConstants.PDF417,CogIDEditBase.LocalizeString("RkCogIDPDF417"));
			pdfTable.Add(CogIDPDFTypeConstants.MicroPDF417,CogIDEditBase.LocalizeString("RkMicroPDF417"));
			pdfTable.Add(CogIDPDFTypeConstants.Both,CogIDEditBase.LocalizeString("RkAll"));
			// The Tag table maps each PDF type to its display text for the combo bound to Type.
			cboPDF417Type.Tag = pdfTable;	

			// Set the tool tips
			mToolTips.SetToolTip(lblPDF417Type, LocalizeString("RkPDF417TypeTip"));
			mToolTips.SetToolTip(cboPDF417Type, LocalizeString("RkPDF417TypeTip"));
		}
		
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support 
		/// </summary>
		private void InitializeComponent()
		{
            this.cboPDF417Type = new System.Windows.Forms.ComboBox();
            this.lblPDF417Type = new System.Windows.Forms.Label();
            this.pnlBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.cboPDF417Type);
            this.pnlBasePanel.Controls.Add(this.lblPDF417Type);
            // 
            // cboPDF417Type
            // 
            this.cboPDF417Type.Dock = System.Windows.Forms.DockStyle.Top;
            this.mElectricProvider.SetElectric(this.cboPDF417Type, true);
            this.cboPDF417Type.FormattingEnabled = true;
            this.cboPDF417Type.Location = new System.Drawing.Point(9, 13);
            this.cboPDF417Type.Name = "cboPDF417Type";
            this.mPropertyProvider.SetPath(this.cboPDF417Type, "Type");
            this.cboPDF417Type.Size = new System.Drawing.Size(463, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboPDF417Type, Cognex.VisionPro.CogSubjectInUseModeConstants.DoNotPutControlInUse);
            this.cboPDF417Type.TabIndex = 3;
            // 
            // lblPDF417Type
            // 
            this.lblPDF417Type.AutoSize = true;
            this.lblPDF417Type.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPDF417Type.Location = new System.Drawing.Point(9, 0);
            this.lblPDF417Type.Name = "lblPDF417Type";
            this.lblPDF417Type.Size = new System.Drawing.Size(83, 13);
            this.lblPDF417Type.TabIndex = 2;
            this.lblPDF417Type.Text = "~PDF417 Type:";
            // 
            // CogIDPDF417EditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogIDPDF417EditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

	}
}
