/*
 * Mirrors CogIDWithChecksumEditBase member for member, but builds on the length-range editor, so
 * the base panel holds both the minimum and maximum length controls and the checksum-character
 * group. The checksum radio buttons track the subject's HasCheckChar and TransmitCheckChar
 * properties, read and written by reflection. Refreshes come in through InitializeFromSubject and
 * SubjectValuesChanged. Clicks go out through SafeSetHasCheckCharAndTransmitCheckChar, which
 * writes directly or queues the write. SubjectInUse and EnableDelegateQueuing decide whether the
 * buttons are enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    public class CogIDWithLengthRangeAndChecksumEditBase : CogIDWithLengthRangeEditBase
    {
        /// <summary>
        /// Tested against CogChangedEventArgs.StateFlags; the combined mask 3 | 4 is 7, so any of
        /// the three lowest flag bits triggers a checksum refresh.
        /// </summary>
        const long SfHasCheckChar = 3L;
        const long SfTransmitCheckChar = 4L;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpChecksumCharacter;
        private System.Windows.Forms.RadioButton radChecksumVerifyAndTransmit;
        private System.Windows.Forms.RadioButton radChecksumVerify;
        private System.Windows.Forms.RadioButton radChecksumNone;
        private System.Windows.Forms.Panel pnlSeparator;

        #region Initialization

        /// <summary>
        /// Defaults to a subject not in use and no delegate queuing.
        /// </summary>
        public CogIDWithLengthRangeAndChecksumEditBase() : this(false, false) { }
        /// <summary>
        /// Goes through the two-argument length-range constructor, so the length controls get the
        /// default range of 1 to 80.
        /// </summary>
        public CogIDWithLengthRangeAndChecksumEditBase(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Must precede the next two calls, which wire and relabel the radio buttons created
            // here.
            this.InitializeComponent();

            this.InitializeChecksumCharacterSettings();
            this.LocalizeStrings();

            // The base was told false; the real value is applied only now that the radio buttons
            // exist for the enable refresh.
            this.SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// The inherited length-range initialization runs first, then the matching checksum button
        /// is selected.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            this.RefreshChecksumControls();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// SubjectInUse feeds the buttons' Enabled state, so it is refreshed before the base
        /// handles the change.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            this.RefreshChecksumControlsEnable();
            base.SubjectInUseChanged();
        }

        /// <summary>
        /// Queuing is the other input to the Enabled state and triggers the same refresh.
        /// </summary>
        protected override void EnableDelegateQueuingChanged()
        {
            this.RefreshChecksumControlsEnable();
            base.EnableDelegateQueuingChanged();
        }

        /// <summary>
        /// Only changes touching the checksum flag bits reselect a button; all changes reach the
        /// base afterwards.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            if ((e.StateFlags & (SfHasCheckChar | SfTransmitCheckChar)) != 0)
            {
                this.RefreshChecksumControls();
            }
            base.SubjectValuesChanged(sender, e);
        }

        #endregion

        #region Checksum Character Events

        /// <summary>
        /// Acts only with a subject present and this button checked; None writes HasCheckChar false
        /// and TransmitCheckChar false.
        /// </summary>
        private void radChecksumNone_Click(object sender, System.EventArgs e)
        {
            if (this.GetSubject() != null && this.radChecksumNone.Checked == true)
            {
                this.SafeSetHasCheckCharAndTransmitCheckChar(false, false);
            }
        }

        /// <summary>
        /// Verify writes HasCheckChar true and TransmitCheckChar false.
        /// </summary>
        private void radChecksumVerify_Click(object sender, System.EventArgs e)
        {
            if (this.GetSubject() != null && this.radChecksumVerify.Checked == true)
            {
                this.SafeSetHasCheckCharAndTransmitCheckChar(true, false);
            }
        }

        /// <summary>
        /// Verify and Transmit writes both properties true.
        /// </summary>
        private void radChecksumVerifyAndTransmit_Click(object sender, System.EventArgs e)
        {
            if (this.GetSubject() != null && this.radChecksumVerifyAndTransmit.Checked == true)
            {
                this.SafeSetHasCheckCharAndTransmitCheckChar(true, true);
            }
        }

        /// <summary>
        /// A subject that is not in use is written immediately, followed by the electric update. In
        /// use with queuing, a delegate carrying the subject and values from this moment goes on
        /// DelegateQueue. In use without queuing, nothing happens, which matches the disabled
        /// buttons in that state.
        /// </summary>
        private void SafeSetHasCheckCharAndTransmitCheckChar(bool hasCheckChar, bool transmitCheckChar)
        {
            if (this.GetSubject() != null)
            {
                if (this.SubjectInUse == false)
                {
                    SetHasCheckCharAndTransmitCheckChar(this.GetSubject(), hasCheckChar, transmitCheckChar);
                    this.HandleElectricity();
                }
                else
                {
                    if (this.EnableDelegateQueuing == true)
                    {
                        this.mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new SetHasCheckCharAndTransmitCheckCharDelegate(SetHasCheckCharAndTransmitCheckChar), new object[] { this.GetSubject(), hasCheckChar, transmitCheckChar }));
                    }
                }
            }
        }

        /// <summary>
        /// Signature matches the static setter so the queued item can invoke it with its stored
        /// argument array.
        /// </summary>
        delegate void SetHasCheckCharAndTransmitCheckCharDelegate(object subject, bool hasCheckChar, bool transmitCheckChar);

        /// <summary>
        /// Takes the subject as an argument so a queued call uses the one captured at click time;
        /// null raises NotSupportedException, and HasCheckChar is set before TransmitCheckChar.
        /// </summary>
        private static void SetHasCheckCharAndTransmitCheckChar(object subject, bool hasCheckChar, bool transmitCheckChar)
        {
            if (subject == null)
            {
                throw new NotSupportedException();
            }

            SetHasCheckChar(subject, hasCheckChar);
            SetTransmitCheckChar(subject, transmitCheckChar);
        }

        /// <summary>
        /// Runs once from the constructor; repeating it would double every handler.
        /// </summary>
        private void InitializeChecksumCharacterSettings()
        {
            this.radChecksumNone.Click += new EventHandler(this.radChecksumNone_Click);
            this.radChecksumVerify.Click += new EventHandler(this.radChecksumVerify_Click);
            this.radChecksumVerifyAndTransmit.Click += new EventHandler(this.radChecksumVerifyAndTransmit_Click);
        }

        #endregion

        #region Private Helper Functions

        /// <summary>
        /// At most one button ends up checked, since each requires its exact pair; no subject, or
        /// TransmitCheckChar true with HasCheckChar false, clears all three. Example: both true
        /// checks only Verify and Transmit.
        /// </summary>
        private void RefreshChecksumControls()
        {
            this.radChecksumNone.Checked = (this.GetSubject() != null && this.SubjectHasCheckChar == false && this.SubjectTransmitCheckChar == false);
            this.radChecksumVerify.Checked = (this.GetSubject() != null && this.SubjectHasCheckChar == true && this.SubjectTransmitCheckChar == false);
            this.radChecksumVerifyAndTransmit.Checked = (this.GetSubject() != null && this.SubjectHasCheckChar == true && this.SubjectTransmitCheckChar == true);
        }

        /// <summary>
        /// True exactly in the two cases SafeSetHasCheckCharAndTransmitCheckChar acts on; in use
        /// without queuing disables all three.
        /// </summary>
        private void RefreshChecksumControlsEnable()
        {
            this.radChecksumNone.Enabled = (this.SubjectInUse == false || this.EnableDelegateQueuing == true);
            this.radChecksumVerify.Enabled = (this.SubjectInUse == false || this.EnableDelegateQueuing == true);
            this.radChecksumVerifyAndTransmit.Enabled = (this.SubjectInUse == false || this.EnableDelegateQueuing == true);
        }

        /// <summary>
        /// Reflection by property name on each read; a missing subject or property gives false, and
        /// the cast assumes a bool property.
        /// </summary>
        protected  bool SubjectHasCheckChar
        {
            get
            {
                PropertyInfo prop = null;
                if (this.GetSubject() != null)
                {
                    prop = this.GetSubject().GetType().GetProperty("HasCheckChar");
                }
                if (prop == null)
                {
                    return false;
                }
                return (bool)prop.GetValue(this.GetSubject(), null);
            }
            set
            {
                SetHasCheckChar(this.GetSubject(), value);
            }
        }

        /// <summary>
        /// Silently skips a null subject or a type lacking HasCheckChar.
        /// </summary>
        private static void SetHasCheckChar(object subject, bool hasCheckChar)
        {
            PropertyInfo prop = null;
            if (subject != null)
            {
                prop = subject.GetType().GetProperty("HasCheckChar");
            }
            if (prop != null)
            {
                prop.SetValue(subject, hasCheckChar, null);
            }
        }

        /// <summary>
        /// Same lookup as SubjectHasCheckChar, for TransmitCheckChar.
        /// </summary>
        protected  bool SubjectTransmitCheckChar
        {
            get
            {
                PropertyInfo prop = null;
                if (this.GetSubject() != null)
                {
                    prop = this.GetSubject().GetType().GetProperty("TransmitCheckChar");
                }
                if (prop == null)
                {
                    return false;
                }
                return (bool)prop.GetValue(this.GetSubject(), null);
            }
            set
            {
                SetTransmitCheckChar(this.GetSubject(), value);
            }
        }

        /// <summary>
        /// Skips a null subject or a missing TransmitCheckChar, as SetHasCheckChar does.
        /// </summary>
        private static void SetTransmitCheckChar(object subject, bool transmitCheckChar)
        {
            PropertyInfo prop = null;
            if (subject != null)
            {
                prop = subject.GetType().GetProperty("TransmitCheckChar");
            }
            if (prop != null)
            {
                prop.SetValue(subject, transmitCheckChar, null);
            }
        }

        /// <summary>
        /// Overwrites the placeholder captions from InitializeComponent with localized strings and
        /// adds one tooltip per option.
        /// </summary>
        private void LocalizeStrings()
        {
            this.grpChecksumCharacter.Text = CogIDEditBase.LocalizeString("RkChecksumCharacter");
            this.radChecksumNone.Text = CogIDEditBase.LocalizeString("RkNone");
            this.radChecksumVerify.Text = CogIDEditBase.LocalizeString("RkVerify");
            this.radChecksumVerifyAndTransmit.Text = CogIDEditBase.LocalizeString("RkVerifyAndTransmit");

            this.mToolTips.SetToolTip(this.radChecksumNone, CogIDEditBase.LocalizeString("RkChecksumNoneTip"));
            this.mToolTips.SetToolTip(this.radChecksumVerify, CogIDEditBase.LocalizeString("RkVerifyTip"));
            this.mToolTips.SetToolTip(this.radChecksumVerifyAndTransmit, CogIDEditBase.LocalizeString("RkVerifyAndTransmitTip"));
        }

        /// <summary>
        /// Only with the electric provider active: AssertSafe, then ExecuteElectricDelegate, held
        /// in a local so the null check and the call use the same delegate.
        /// </summary>
        private void HandleElectricity()
        {
            if (this.mElectricProvider.Active == true)
            {
                this.AssertSafe();
                MethodInvoker delegateSafe = this.mPropertyProvider.ExecuteElectricDelegate;
                if (delegateSafe != null)
                {
                    delegateSafe();
                }
            }
        }

        #endregion

        #region Windows Form Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the container only when disposing explicitly, and always defers to the
            // base.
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.grpChecksumCharacter = new System.Windows.Forms.GroupBox();
            this.radChecksumVerifyAndTransmit = new System.Windows.Forms.RadioButton();
            this.radChecksumVerify = new System.Windows.Forms.RadioButton();
            this.radChecksumNone = new System.Windows.Forms.RadioButton();
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.pnlBasePanel.SuspendLayout();
            this.grpChecksumCharacter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.pnlSeparator);
            this.pnlBasePanel.Controls.Add(this.grpChecksumCharacter);
            this.pnlBasePanel.Controls.SetChildIndex(this.grpChecksumCharacter, 0);
            this.pnlBasePanel.Controls.SetChildIndex(this.pnlSeparator, 0);
            // 
            // grpChecksumCharacter
            // 
            this.grpChecksumCharacter.Controls.Add(this.radChecksumVerifyAndTransmit);
            this.grpChecksumCharacter.Controls.Add(this.radChecksumVerify);
            this.grpChecksumCharacter.Controls.Add(this.radChecksumNone);
            this.grpChecksumCharacter.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpChecksumCharacter.Location = new System.Drawing.Point(9, 48);
            this.grpChecksumCharacter.Name = "grpChecksumCharacter";
            this.grpChecksumCharacter.Size = new System.Drawing.Size(313, 78);
            this.grpChecksumCharacter.TabIndex = 13;
            this.grpChecksumCharacter.TabStop = false;
            this.grpChecksumCharacter.Text = "~Checksum Character";
            // 
            // radChecksumVerifyAndTransmit
            // 
            this.radChecksumVerifyAndTransmit.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radChecksumVerifyAndTransmit, true);
            this.mElectricProvider.SetElectricIconHidden(this.radChecksumVerifyAndTransmit, true);
            this.radChecksumVerifyAndTransmit.Location = new System.Drawing.Point(14, 55);
            this.radChecksumVerifyAndTransmit.Name = "radChecksumVerifyAndTransmit";
            this.radChecksumVerifyAndTransmit.Size = new System.Drawing.Size(122, 17);
            this.radChecksumVerifyAndTransmit.TabIndex = 2;
            this.radChecksumVerifyAndTransmit.TabStop = true;
            this.radChecksumVerifyAndTransmit.Text = "~Verify and Transmit";
            this.radChecksumVerifyAndTransmit.UseVisualStyleBackColor = true;
            // 
            // radChecksumVerify
            // 
            this.radChecksumVerify.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radChecksumVerify, true);
            this.mElectricProvider.SetElectricIconHidden(this.radChecksumVerify, true);
            this.radChecksumVerify.Location = new System.Drawing.Point(14, 36);
            this.radChecksumVerify.Name = "radChecksumVerify";
            this.radChecksumVerify.Size = new System.Drawing.Size(58, 17);
            this.radChecksumVerify.TabIndex = 1;
            this.radChecksumVerify.TabStop = true;
            this.radChecksumVerify.Text = "~Verify";
            this.radChecksumVerify.UseVisualStyleBackColor = true;
            // 
            // radChecksumNone
            // 
            this.radChecksumNone.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radChecksumNone, true);
            this.radChecksumNone.Location = new System.Drawing.Point(14, 17);
            this.radChecksumNone.Name = "radChecksumNone";
            this.radChecksumNone.Size = new System.Drawing.Size(58, 17);
            this.radChecksumNone.TabIndex = 0;
            this.radChecksumNone.TabStop = true;
            this.radChecksumNone.Text = "~None";
            this.radChecksumNone.UseVisualStyleBackColor = true;
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSeparator.Location = new System.Drawing.Point(9, 126);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(313, 3);
            this.pnlSeparator.TabIndex = 14;
            // 
            // CogIDWithLengthRangeAndChecksumEditBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogIDWithLengthRangeAndChecksumEditBase";
            this.pnlBasePanel.ResumeLayout(false);
            this.grpChecksumCharacter.ResumeLayout(false);
            this.grpChecksumCharacter.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
}
