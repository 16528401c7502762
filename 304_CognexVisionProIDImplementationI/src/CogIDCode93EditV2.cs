using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.ID.Implementation.Resources;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
	/// <summary>
	/// Edit control used for <see cref="CogIDCode93V2"/> subjects.
    /// This control allows the user to edit the configurable
    /// attributes of a <see cref="CogIDCode93V2"/> subject.
    /// To create a new <see cref="CogIDCode93EditV2"/>, drop a
    /// Cognex CVPIDControls.CogIDCode93EditV2 control from
    /// the toolbox onto your form. 
	/// </summary>
    /// <remarks> 
    /// The control will display the configurable attributes of a 
    /// <see cref="CogIDCode93V2"/>.  Refer to the control with
    /// the label, "Minimum and Maximum Length," for also
    /// editing the minimum value(s) shown.
    /// </remarks>
    /// <example>
    /// <code source="../../Programming/CodeDomeSamples/CS/IDControlSample.cs" region="IdMain" />
    /// <code source="../../Programming/CodeDomeSamples/VB/IDControlSample.vb" region="IdMain" />
    /// </example>
    /// <seealso cref="CogIDWithLengthRangeEditBase"/>
    /// <seealso cref="CogIDCode93V2"/>
	public class CogIDCode93EditV2 : CogIDWithLengthRangeEditBase
	{
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructs a new <see cref="CogIDCode93EditV2"/>.
        /// </summary>
		public CogIDCode93EditV2() : this(false, false)
		{
		}

        /// <summary>
        /// Constructs a new <see cref="CogIDCode93EditV2"/>.
        /// </summary>
        /// <param name="subjectInUse">Initial value of <see cref="CogEditControlBaseV2.SubjectInUse"/>.</param>
        /// <param name="enableDelegateQueuing">Initial value of <see cref="CogEditControlBaseV2.DelegateQueuingEnabled"/>.</param>
        public CogIDCode93EditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			// The base is always built with SubjectInUse false; the caller's value is applied only
			// after InitializeComponent so the designer setup runs before the control can be put
			// in use.
			InitializeComponent();
			SubjectInUse = subjectInUse;
		}

		/// <summary>
		/// Click handler for a label this class does not create; it does nothing.
		/// </summary>
		private void lblMinLength_Click(object sender, System.EventArgs e)
		{
	
		}

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed path releases the designer container; the finalizer path leaves it
			// to the base.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base dispose always runs, whichever path was taken.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support 
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
		    // CogIDCode93EditV2
		    // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "CogIDCode93EditV2";
            this.ResumeLayout(false);
		}
		#endregion
	}
}
