/*
 * Extends the length-range editor with a three-way checksum group (none, verify, verify and
 * transmit) that maps onto the subject's Boolean HasCheckChar and TransmitCheckChar properties.
 * Both properties are found by name through reflection. Radio clicks go through
 * SafeSetHasCheckCharAndTransmitCheckChar, which writes both properties at once when the subject
 * is not in use and queues the write when it is in use with queuing enabled. Otherwise the click
 * does nothing. The radios are re-read on initialization and on change events carrying either flag
 * bit, and their enabled state follows SubjectInUse and EnableDelegateQueuing.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Reflection;

#endregion

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
    public class CogBarcodeParamsWithLengthRangeAndChecksumEditBase : CogBarcodeParamsWithLengthRangeEditBase
    {
        // To avoid a bootstrapping problem
        private const Int64 SfHasCheckChar = 0x0008;
        /// <summary>
        /// Bits for the two properties. OR-ed together they form the mask 0x0018, which
        /// SubjectValuesChanged tests against e.StateFlags.
        /// </summary>
        private const Int64 SfTransmitCheckChar = 0x0010;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox grpChecksumCharacter;
        private RadioButton radChecksumVerifyAndTransmit;
        private RadioButton radChecksumVerify;
        private RadioButton radChecksumNone;
        private Panel pnlSeparator;

        /// <summary>
        /// Matches the static setter, so a queued item can carry the subject and both flags and run
        /// later without this control.
        /// </summary>
        private delegate void SetHasCheckCharAndTransmitCheckCharDelegate(Object subject, bool hasCheckChar, bool transmitCheckChar);

        public CogBarcodeParamsWithLengthRangeAndChecksumEditBase()
            : this(false, false) { }

        /// <summary>
        /// The base gets SubjectInUse false, and the real value is set only after the radios exist.
        /// </summary>
        public CogBarcodeParamsWithLengthRangeAndChecksumEditBase(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Must follow InitializeComponent, because the radio buttons are created there and
            // wiring Click earlier would dereference null.
            InitializeChecksumCharacterSettings();

            // Localize the strings in the user interface
            LocalizeStrings();

            this.SubjectInUse = subjectInUse;
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            // Sets the radios from the subject's current flags after the base initialization has
            // run.
            RefreshChecksumControls();
        }

        protected override void SubjectInUseChanged()
        {
            RefreshChecksumControlsEnable();
            base.SubjectInUseChanged();
        }

        protected override void EnableDelegateQueuingChanged()
        {
            RefreshChecksumControlsEnable();
            base.EnableDelegateQueuingChanged();
        }

        protected override void SubjectValuesChanged(Object sender, CogChangedEventArgs e)
        {
            // Refreshes only when a relevant bit is present. For example, StateFlags 0x0010 &
            // 0x0018 = 0x0010, which is non-zero, so the radios are re-read. The base handler
            // always runs afterwards.
            if ((e.StateFlags & (SfHasCheckChar | SfTransmitCheckChar)) != 0)
            {
                RefreshChecksumControls();
            }
            base.SubjectValuesChanged(sender, e);
        }

        private void radChecksumNone_Click(Object sender, EventArgs e)
        {
            // The Checked test skips clicks that leave this button unselected. None writes
            // HasCheckChar false and TransmitCheckChar false.
            if (this.GetSubject() != null && radChecksumNone.Checked)
            {
                SafeSetHasCheckCharAndTransmitCheckChar(false, false);
            }
        }

        private void radChecksumVerify_Click(Object sender, EventArgs e)
        {
            if (this.GetSubject() != null && radChecksumVerify.Checked)
            {
                // Verify maps to HasCheckChar true and TransmitCheckChar false.
                SafeSetHasCheckCharAndTransmitCheckChar(true, false);
            }
        }

        private void radChecksumVerifyAndTransmit_Click(Object sender, EventArgs e)
        {
            if (this.GetSubject() != null && radChecksumVerifyAndTransmit.Checked)
            {
                // Verify and Transmit maps to both flags true.
                SafeSetHasCheckCharAndTransmitCheckChar(true, true);
            }
        }

        /// <summary>
        /// There are three outcomes. If the subject is not in use, the write happens now. If it is
        /// in use with queuing enabled, the write is queued. If it is in use without queuing,
        /// nothing is written, which matches the disabled radios.
        /// </summary>
        private void SafeSetHasCheckCharAndTransmitCheckChar(bool hasCheckChar, bool transmitCheckChar)
        {
            if (this.GetSubject() != null)
            {
                if (!SubjectInUse)
                {
                    SetHasCheckCharAndTransmitCheckChar(GetSubject(), hasCheckChar, transmitCheckChar);
                    // The electric follow-up runs only after a direct write, not when the write is
                    // queued.
                    HandleElectricity();
                }
                else if (EnableDelegateQueuing)
                {
                    // GetSubject() is evaluated at enqueue time, so the queued write targets the
                    // subject that was current at the click.
                    mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new SetHasCheckCharAndTransmitCheckCharDelegate(SetHasCheckCharAndTransmitCheckChar), GetSubject(), hasCheckChar, transmitCheckChar));
                }
            }
        }

        /// <summary>
        /// Static so the queue can run it with the captured subject. HasCheckChar is set before
        /// TransmitCheckChar. A null subject throws NotSupportedException, whereas the single
        /// setters ignore it.
        /// </summary>
        private static void SetHasCheckCharAndTransmitCheckChar(Object subject, bool hasCheckChar, bool transmitCheckChar)
        {
            if (subject == null)
                throw new NotSupportedException();
            SetHasCheckChar(subject, hasCheckChar);
            SetTransmitCheckChar(subject, transmitCheckChar);
        }

        private void InitializeChecksumCharacterSettings()
        {
            radChecksumNone.Click += new EventHandler(radChecksumNone_Click);
            radChecksumVerify.Click += new EventHandler(radChecksumVerify_Click);
            radChecksumVerifyAndTransmit.Click += new EventHandler(radChecksumVerifyAndTransmit_Click);
        }

        private void RefreshChecksumControls()
        {
            // Each combination checks exactly one radio, except two cases where all three end up
            // unchecked: HasCheckChar false with TransmitCheckChar true, and a null subject.
            radChecksumNone.Checked = this.GetSubject() != null && !SubjectHasCheckChar && !SubjectTransmitCheckChar;
            radChecksumVerify.Checked = this.GetSubject() != null && SubjectHasCheckChar && !SubjectTransmitCheckChar;
            radChecksumVerifyAndTransmit.Checked = this.GetSubject() != null && SubjectHasCheckChar && SubjectTransmitCheckChar;
        }

        private void RefreshChecksumControlsEnable()
        {
            // Uses the same condition under which SafeSetHasCheckCharAndTransmitCheckChar acts:
            // the subject is not in use, or queuing is enabled.
            radChecksumNone.Enabled = !SubjectInUse || EnableDelegateQueuing;
            radChecksumVerify.Enabled = !SubjectInUse || EnableDelegateQueuing;
            radChecksumVerifyAndTransmit.Enabled = !SubjectInUse || EnableDelegateQueuing;
        }

        /// <summary>
        /// Looked up on the subject's runtime type on every read. Returns false when there is no
        /// subject or no such property. The unboxing cast throws if the property is not Boolean.
        /// </summary>
        protected Boolean SubjectHasCheckChar
        {
            get
            {
                PropertyInfo pi = null;
                if (GetSubject() != null)
                {
                    pi = GetSubject().GetType().GetProperty("HasCheckChar");
                }
                if (pi != null)
                    return (Boolean)pi.GetValue(GetSubject(), null);
                else
                    return false;
            }
            set
            {
                // Writes straight to the subject, skipping the in-use check, the queue and the
                // electric handling.
                SetHasCheckChar(GetSubject(), value);
            }
        }

        /// <summary>
        /// Does nothing for a null subject or a type without HasCheckChar.
        /// </summary>
        private static void SetHasCheckChar(object subject, Boolean hasCheckChar)
        {
            PropertyInfo pi = null;
            if (subject != null)
            {
                pi = subject.GetType().GetProperty("HasCheckChar");
            }
            if (pi != null)
                pi.SetValue(subject, hasCheckChar, null);
        }

        /// <summary>
        /// Uses the same reflective lookup as SubjectHasCheckChar, applied to TransmitCheckChar.
        /// </summary>
        protected Boolean SubjectTransmitCheckChar
        {
            get
            {
                PropertyInfo pi = null;
                if (GetSubject() != null)
                {
                    pi = GetSubject().GetType().GetProperty("TransmitCheckChar");
                }
                if (pi != null)
                    return (Boolean)pi.GetValue(GetSubject(), null);
                else
                    return false;
            }
            set
            {
                SetTransmitCheckChar(GetSubject(), value);
            }
        }

        /// <summary>
        /// Does nothing for a null subject or a type without TransmitCheckChar.
        /// </summary>
        private static void SetTransmitCheckChar(object subject, Boolean transmitCheckChar)
        {
            PropertyInfo pi = null;
            if (subject != null)
            {
                pi = subject.GetType().GetProperty("TransmitCheckChar");
            }
            if (pi != null)
                pi.SetValue(subject, transmitCheckChar, null);
        }

        /// <summary>
        /// Method to localize the strings
        /// </summary>
        private void LocalizeStrings()
        {
            // Replaces the "~" placeholder captions from InitializeComponent, so it must run after
            // that method.
            grpChecksumCharacter.Text = CogBarcodeParamsEditBase.LocalizeString("Rk1057");
            radChecksumNone.Text = CogBarcodeParamsEditBase.LocalizeString("Rk1028");
            radChecksumVerify.Text = CogBarcodeParamsEditBase.LocalizeString("Rk1062");
            radChecksumVerifyAndTransmit.Text = CogBarcodeParamsEditBase.LocalizeString("Rk1058");

            mToolTips.SetToolTip(radChecksumNone, CogBarcodeParamsEditBase.LocalizeString("Rk1061"));
            mToolTips.SetToolTip(radChecksumVerify, CogBarcodeParamsEditBase.LocalizeString("Rk1063"));
            mToolTips.SetToolTip(radChecksumVerifyAndTransmit, CogBarcodeParamsEditBase.LocalizeString("Rk1059"));
        }

        /// <summary>
        /// Acts only while the electric provider is active. The delegate is read into a local and
        /// invoked only if it is non-null.
        /// </summary>
        private void HandleElectricity()
        {
            if (mElectricProvider.Active)
            {
                this.AssertSafe();
                MethodInvoker eMethod = mPropertyProvider.ExecuteElectricDelegate;
                if (eMethod != null)
                    eMethod();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.grpChecksumCharacter.Size = new System.Drawing.Size(313, 85);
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
            this.pnlSeparator.Location = new System.Drawing.Point(9, 133);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(313, 3);
            this.pnlSeparator.TabIndex = 14;
            // 
            // CogBarcodeParamsWithLengthRangeAndChecksumEditBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogBarcodeParamsWithLengthRangeAndChecksumEditBase";
            this.pnlBasePanel.ResumeLayout(false);
            this.grpChecksumCharacter.ResumeLayout(false);
            this.grpChecksumCharacter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
