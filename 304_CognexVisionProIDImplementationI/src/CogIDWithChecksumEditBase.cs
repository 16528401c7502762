/*
 * Adds a checksum-character choice of three radio buttons (none, verify, verify and transmit) to
 * the ID editor and keeps it in step with two Boolean properties, HasCheckChar and
 * TransmitCheckChar, read and written by reflection on whatever object GetSubject returns. Subject
 * state flows in through InitializeFromSubject and SubjectValuesChanged, which select the button
 * matching the current pair. User clicks flow out through SafeSetHasCheckCharAndTransmitCheckChar,
 * which writes both properties together or queues the write while the subject is in use.
 * SubjectInUse and EnableDelegateQueuing together decide whether the buttons are enabled, matching
 * the cases in which a click can take effect.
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
    public class CogIDWithChecksumEditBase : CogIDEditBase
    {
        /// <summary>
        /// Change-flag values tested against CogChangedEventArgs.StateFlags; 3 | 4 is 7, so a
        /// refresh happens when any of the three lowest flag bits is set.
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
        /// Defaults to a subject that is not in use and no delegate queuing.
        /// </summary>
        public CogIDWithChecksumEditBase() : this(false, false) { }
        public CogIDWithChecksumEditBase(bool subjectInUse, bool enableDelegateQueuing) 
            : base(false, enableDelegateQueuing)
        {
            // InitializeComponent must run first, because the next two calls hook up and relabel
            // the radio buttons it creates.
            this.InitializeComponent();

            this.InitializeChecksumCharacterSettings();
            this.LocalizeStrings();

            // The base constructor received false; the requested value is assigned here, after the
            // controls exist, so the resulting enable refresh finds the radio buttons created.
            this.SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Base initialization runs first, then the button matching the new subject's
        /// check-character pair is selected.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            this.RefreshChecksumControls();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Recomputes the buttons' Enabled state before the base reacts, since SubjectInUse is one
        /// of the two inputs to that state.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            this.RefreshChecksumControlsEnable();
            base.SubjectInUseChanged();
        }

        /// <summary>
        /// EnableDelegateQueuing is the other input to the buttons' Enabled state, so it triggers
        /// the same refresh.
        /// </summary>
        protected override void EnableDelegateQueuingChanged()
        {
            this.RefreshChecksumControlsEnable();
            base.EnableDelegateQueuingChanged();
        }

        /// <summary>
        /// Reselects a button only when the change flags touch the checksum bits; every change is
        /// still passed on to the base.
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
        /// Each handler writes its pair only when a subject exists and its own button is checked;
        /// None writes HasCheckChar false and TransmitCheckChar false.
        /// </summary>
        private void radChecksumNone_Click(object sender, System.EventArgs e)
        {
            if (this.GetSubject() != null && this.radChecksumNone.Checked == true)
            {
                this.SafeSetHasCheckCharAndTransmitCheckChar(false, false);
            }
        }

        /// <summary>
        /// Verify writes HasCheckChar true with TransmitCheckChar false.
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
        /// Three outcomes: with the subject not in use the pair is written at once and electric
        /// mode may apply it; in use with queuing enabled the write is queued on the property
        /// provider's DelegateQueue with the subject and both values captured now; in use without
        /// queuing nothing is written, and RefreshChecksumControlsEnable disables the buttons in
        /// that state.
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
        /// Matches the static setter's signature so a DelegateQueueItem can invoke it later with
        /// the three queued arguments.
        /// </summary>
        delegate void SetHasCheckCharAndTransmitCheckCharDelegate(object subject, bool hasCheckChar, bool transmitCheckChar);

        /// <summary>
        /// Static and subject-parameterized so a queued call uses the subject captured at click
        /// time; a null subject raises NotSupportedException, unlike the single-property setters,
        /// and HasCheckChar is written before TransmitCheckChar.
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
        /// Called once from the constructor; a second call would attach each handler twice.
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
        /// Each button is checked only for its exact pair, so at most one ends up checked; with no
        /// subject, or with HasCheckChar false and TransmitCheckChar true, all three are cleared.
        /// Example: HasCheckChar true and TransmitCheckChar false checks only Verify.
        /// </summary>
        private void RefreshChecksumControls()
        {
            this.radChecksumNone.Checked = (this.GetSubject() != null && this.SubjectHasCheckChar == false && this.SubjectTransmitCheckChar == false);
            this.radChecksumVerify.Checked = (this.GetSubject() != null && this.SubjectHasCheckChar == true && this.SubjectTransmitCheckChar == false);
            this.radChecksumVerifyAndTransmit.Checked = (this.GetSubject() != null && this.SubjectHasCheckChar == true && this.SubjectTransmitCheckChar == true);
        }

        /// <summary>
        /// Enabled exactly when SafeSetHasCheckCharAndTransmitCheckChar can act: subject not in
        /// use, or in use with queuing enabled. Example: in use without queuing disables all three.
        /// </summary>
        private void RefreshChecksumControlsEnable()
        {
            this.radChecksumNone.Enabled = (this.SubjectInUse == false || this.EnableDelegateQueuing == true);
            this.radChecksumVerify.Enabled = (this.SubjectInUse == false || this.EnableDelegateQueuing == true);
            this.radChecksumVerifyAndTransmit.Enabled = (this.SubjectInUse == false || this.EnableDelegateQueuing == true);
        }

        /// <summary>
        /// Looks the property up by name on the subject's runtime type on every read; a subject
        /// without HasCheckChar reads as false, and the cast assumes the property is bool.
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
        /// Does nothing for a null subject or a type without a HasCheckChar property.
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
        /// Same name-based lookup as SubjectHasCheckChar, applied to TransmitCheckChar, with false
        /// for a missing subject or property.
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
        /// Like SetHasCheckChar, skips a null subject or a missing TransmitCheckChar property.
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
        /// Replaces the placeholder captions set in InitializeComponent with localized text from
        /// the base class's resource keys, and gives each option a tooltip.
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
        /// Acts only while the electric provider is active: AssertSafe runs first, then the
        /// property provider's ExecuteElectricDelegate, copied to a local so the null test and the
        /// call see the same delegate.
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
            // The components container is released only on explicit disposal; the base is disposed
            // in both cases.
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
            // 
            // grpChecksumCharacter
            // 
            this.grpChecksumCharacter.Controls.Add(this.radChecksumVerifyAndTransmit);
            this.grpChecksumCharacter.Controls.Add(this.radChecksumVerify);
            this.grpChecksumCharacter.Controls.Add(this.radChecksumNone);
            this.grpChecksumCharacter.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpChecksumCharacter.Location = new System.Drawing.Point(9, 0);
            this.grpChecksumCharacter.Name = "grpChecksumCharacter";
            this.grpChecksumCharacter.Size = new System.Drawing.Size(463, 85);
            this.grpChecksumCharacter.TabIndex = 13;
            this.grpChecksumCharacter.TabStop = false;
            this.grpChecksumCharacter.Text = "~Checksum Character";
            // 
            // radChecksumVerifyAndTransmit
            // 
            this.radChecksumVerifyAndTransmit.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radChecksumVerifyAndTransmit, true);
            this.mElectricProvider.SetElectricIconHidden(this.radChecksumVerifyAndTransmit, true);
            this.radChecksumVerifyAndTransmit.Location = new System.Drawing.Point(14, 59);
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
            this.radChecksumVerify.Location = new System.Drawing.Point(14, 39);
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
            this.radChecksumNone.Location = new System.Drawing.Point(14, 19);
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
            this.pnlSeparator.Location = new System.Drawing.Point(9, 85);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(463, 3);
            this.pnlSeparator.TabIndex = 14;
            // 
            // CogIDWithChecksumEditBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogIDWithChecksumEditBase";
            this.pnlBasePanel.ResumeLayout(false);
            this.grpChecksumCharacter.ResumeLayout(false);
            this.grpChecksumCharacter.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
}
