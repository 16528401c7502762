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
	/// Edit control used for <see cref="CogIDI2Of5V2"/> subjects. This control allows the 
	/// user to edit the configurable attributes of a <see cref="CogIDI2Of5V2"/> subject. 
    /// To create a new <see cref="CogIDI2Of5EditV2"/>, drop a Cognex CVPIDControls.CogIDI2Of5EditV2 
    /// control from the toolbox onto your form. 
    /// </summary>
	/// <remarks> 
	/// The control will display the configurable attributes of a <see cref="CogIDI2Of5V2"/>.  
    /// Two groups of controls are displayed. One deals with Length Range
	/// and the other deals with Checksum.
	/// </remarks>
    /// <example>
    /// <code source="../../Programming/CodeDomeSamples/CS/IDControlSample.cs" region="IdMain" />
    /// <code source="../../Programming/CodeDomeSamples/VB/IDControlSample.vb" region="IdMain" />
    /// </example>
    /// <seealso cref="CogIDWithLengthRangeAndChecksumEditBase"/>
    /// <seealso cref="CogIDI2Of5V2"/> 
	public class CogIDI2Of5EditV2 : CogIDWithLengthRangeAndChecksumEditBase
	{
		#region Private data members
		private System.ComponentModel.IContainer components;
		#endregion

        /// <summary>
        /// Constructs a new <see cref="CogIDI2Of5EditV2"/>.
        /// </summary>
		public CogIDI2Of5EditV2() : this(false, false)
		{
		}

        /// <summary>
        /// Constructs a new <see cref="CogIDI2Of5EditV2"/>.
        /// </summary>
        /// <param name="subjectInUse">Initial value of <see cref="CogEditControlBaseV2.SubjectInUse"/>.</param>
        /// <param name="enableDelegateQueuing">Initial value of <see cref="CogEditControlBaseV2.DelegateQueuingEnabled"/>.</param>
        public CogIDI2Of5EditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			// The base is always built with SubjectInUse false; the caller's value is applied
			// after the designer setup has run.
			InitializeComponent();
			// Set last so the control is fully built before it can be put in use.
			SubjectInUse = subjectInUse;
		}
        #region Component Designer generated code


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

		/// <summary>
		/// Required method for Designer support 
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
		    // CogIDI2Of5EditV2
		    // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogIDI2Of5EditV2";
            this.ResumeLayout(false);
		}
		#endregion

	}
}
