/*
 * Builds an editing panel for UPC/EAN settings: four check boxes on the base panel bound to
 * "AddOnEnabled", "EAN8AddOnValid", "UPCE1Enabled" and "UPCEExpanded". Each box is electric and
 * Disabled while the subject is in use. A private helper sets AddOnEnabled and EAN8AddOnValid
 * together. It applies them at once when the subject is not in use, or queues a delegate call when
 * the subject is in use and delegate queuing is on. The Subject property casts the base subject to
 * CogIDUpcEan for that helper.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    public class CogIDUpcEanEditV2 : CogIDEditBase
    {
        private IContainer components;
        private CheckBox chkUPCEUsingNumberSystem1;
        private CheckBox chkExpandUPCEToEAN13;
        private CheckBox chkEAN8AddOnValid;
        private CheckBox chkAddOnEnabled;

        public CogIDUpcEanEditV2() : this(false, false) { }
        /// <summary>
        /// subjectInUse goes to the base as false and is applied last, after InitializeComponent
        /// and LocalizeStrings have used the control fields.
        /// </summary>
        public CogIDUpcEanEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            this.LocalizeStrings();
            this.SubjectInUse = subjectInUse;
        }
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
        }

        /// <summary>
        /// Safely set the subject AddOnEnabled and EAN8AddOnValid properties.
        /// </summary>
        /// <param name="addOnEnabled">if set to <c>true</c> [add on enabled].</param>
        /// <param name="ean8AddOnValid">if set to <c>true</c> [ean8 add on valid].</param>
        private void SafeSetAddOnEnabledAndEAN8AddOnValid(bool addOnEnabled, bool ean8AddOnValid)
        {
            // With no subject, nothing happens. While the subject is in use and queuing is off,
            // the requested values are not applied and no notice is given.
            if (this.Subject != null)
            {
                if (!this.SubjectInUse)
                {
                    // Subject is not in use, so set it right now.
                    SetAddOnEnabledAndEAN8AddOnValid(this.Subject, addOnEnabled, ean8AddOnValid);
                    // HandleElectricity runs after both properties are assigned, never between the
                    // two assignments.
                    HandleElectricity();
                }
                else
                {
                    if (EnableDelegateQueuing)
                    {
                        // The subject and both flags are evaluated now and handed to the queue
                        // item together with the static setter.
                        mPropertyProvider.DelegateQueue.Enqueue(
                            new DelegateQueueItem(
                                new SetAddOnEnabledAndEAN8AddOnValidDelegate(SetAddOnEnabledAndEAN8AddOnValid),
                                    this.Subject, addOnEnabled, ean8AddOnValid));
                    }
                }
            }
        }

        /// <summary>
        /// Sets the AddOnEnabled and EAN8AddOnValid properties on a CogIDUpcEan object.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <param name="addOnEnabled">if set to <c>true</c> [add on enabled].</param>
        /// <param name="ean8AddOnValid">if set to <c>true</c> [ean8 add on valid].</param>
        private static void SetAddOnEnabledAndEAN8AddOnValid(CogIDUpcEan subject, bool addOnEnabled, bool ean8AddOnValid)
        {
           // A null subject throws NotSupportedException. AddOnEnabled is always assigned before
           // EAN8AddOnValid.
           if(null == subject)
               throw new NotSupportedException();

            subject.AddOnEnabled = addOnEnabled;
            subject.EAN8AddOnValid = ean8AddOnValid;            
        }
       
        /// <summary>
        /// Gets the subject as a CogIDUpcEan
        /// </summary>
        /// <value>The subject.</value>
        private CogIDUpcEan Subject
        {
            // Uses a direct cast: a null subject yields null, and a subject of any other type
            // throws InvalidCastException.
            get
            {
                return (CogIDUpcEan)base.GetSubject();
            }
        }

        /// <summary>
        /// Replaces each check box's designer placeholder text and gives each box its own tooltip.
        /// </summary>
        private void LocalizeStrings()
        {
            this.chkUPCEUsingNumberSystem1.Text = LocalizeString("RkUPCEUsingNumberSystem1");
            this.chkExpandUPCEToEAN13.Text = LocalizeString("RkExpandUPCEtoEAN13");
            this.chkAddOnEnabled.Text = LocalizeString("RkAddOnEnabled");
            this.chkEAN8AddOnValid.Text = LocalizeString("RkEAN8AddOnValid");

            this.mToolTips.SetToolTip(this.chkUPCEUsingNumberSystem1, LocalizeString("RkUPCEUsingNumberSystem1Tip"));
            this.mToolTips.SetToolTip(this.chkExpandUPCEToEAN13, LocalizeString("RkExpandUPCEtoEAN13Tip"));
            this.mToolTips.SetToolTip(this.chkAddOnEnabled, LocalizeString("RkAddOnEnabledTip"));
            this.mToolTips.SetToolTip(this.chkEAN8AddOnValid, LocalizeString("RkEAN8AddOnValidTip"));
        }
       
        /// <summary>
        /// Acts only when mElectricProvider is active. AssertSafe runs before the delegate, and the
        /// delegate is read once into a local so the null test and the call use the same value.
        /// </summary>
        private void HandleElectricity()
        {
            if (mElectricProvider.Active)
            {
                this.AssertSafe();
                MethodInvoker dlg = mPropertyProvider.ExecuteElectricDelegate;
                if (dlg != null) { dlg(); }
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab indices 1 and 2 go to UPCE1Enabled and UPCEExpanded, which sit lower (y 62 and 85).
        /// Indices 4 and 5 go to AddOnEnabled and EAN8AddOnValid above them (y 16 and 39). Tab
        /// order therefore differs from top-to-bottom order. This panel scales by font, from 6 by
        /// 13 base dimensions.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkUPCEUsingNumberSystem1 = new CheckBox();
            this.chkExpandUPCEToEAN13 = new CheckBox();
            this.chkAddOnEnabled = new CheckBox();
            this.chkEAN8AddOnValid = new CheckBox();
            this.pnlBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.chkEAN8AddOnValid);
            this.pnlBasePanel.Controls.Add(this.chkAddOnEnabled);
            this.pnlBasePanel.Controls.Add(this.chkExpandUPCEToEAN13);
            this.pnlBasePanel.Controls.Add(this.chkUPCEUsingNumberSystem1);
            // 
            // chkUPCEUsingNumberSystem1
            // 
            this.chkUPCEUsingNumberSystem1.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUPCEUsingNumberSystem1, true);
            this.chkUPCEUsingNumberSystem1.Location = new System.Drawing.Point(12, 62);
            this.chkUPCEUsingNumberSystem1.Name = "chkUPCEUsingNumberSystem1";
            this.mPropertyProvider.SetPath(this.chkUPCEUsingNumberSystem1, "UPCE1Enabled");
            this.chkUPCEUsingNumberSystem1.Size = new System.Drawing.Size(181, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUPCEUsingNumberSystem1, CogSubjectInUseModeConstants.Disabled);
            this.chkUPCEUsingNumberSystem1.TabIndex = 1;
            this.chkUPCEUsingNumberSystem1.Text = "~UPC-E Using Number System 1";
            this.chkUPCEUsingNumberSystem1.UseVisualStyleBackColor = true;
            // 
            // chkExpandUPCEToEAN13
            // 
            this.chkExpandUPCEToEAN13.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkExpandUPCEToEAN13, true);
            this.chkExpandUPCEToEAN13.Location = new System.Drawing.Point(12, 85);
            this.chkExpandUPCEToEAN13.Name = "chkExpandUPCEToEAN13";
            this.mPropertyProvider.SetPath(this.chkExpandUPCEToEAN13, "UPCEExpanded");
            this.chkExpandUPCEToEAN13.Size = new System.Drawing.Size(156, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkExpandUPCEToEAN13, CogSubjectInUseModeConstants.Disabled);
            this.chkExpandUPCEToEAN13.TabIndex = 2;
            this.chkExpandUPCEToEAN13.Text = "~Expand UPC-E to EAN-13";
            this.chkExpandUPCEToEAN13.UseVisualStyleBackColor = true;
            // 
            // chkAddOnEnabled
            // 
            this.chkAddOnEnabled.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkAddOnEnabled, true);
            this.chkAddOnEnabled.Location = new System.Drawing.Point(12, 16);
            this.chkAddOnEnabled.Name = "chkAddOnEnabled";
            this.mPropertyProvider.SetPath(this.chkAddOnEnabled, "AddOnEnabled");
            this.chkAddOnEnabled.Size = new System.Drawing.Size(111, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkAddOnEnabled, CogSubjectInUseModeConstants.Disabled);
            this.chkAddOnEnabled.TabIndex = 4;
            this.chkAddOnEnabled.Text = "~Add-On Enabled";
            this.chkAddOnEnabled.UseVisualStyleBackColor = true;
            // 
            // chkEAN8AddOnValid
            // 
            this.chkEAN8AddOnValid.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkEAN8AddOnValid, true);
            this.chkEAN8AddOnValid.Location = new System.Drawing.Point(12, 39);
            this.chkEAN8AddOnValid.Name = "chkEAN8AddOnValid";
            this.mPropertyProvider.SetPath(this.chkEAN8AddOnValid, "EAN8AddOnValid");
            this.chkEAN8AddOnValid.Size = new System.Drawing.Size(170, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkEAN8AddOnValid, CogSubjectInUseModeConstants.Disabled);
            this.chkEAN8AddOnValid.TabIndex = 5;
            this.chkEAN8AddOnValid.Text = "~EAN8 With Add-On Are Valid";
            this.chkEAN8AddOnValid.UseVisualStyleBackColor = true;
            // 
            // CogIDUpcEanEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "CogIDUpcEanEditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Its signature matches SetAddOnEnabledAndEAN8AddOnValid, so that method can be wrapped in
        /// a DelegateQueueItem with its three arguments.
        /// </summary>
        private delegate void SetAddOnEnabledAndEAN8AddOnValidDelegate(CogIDUpcEan subject, bool addOnEnabled, bool ean8AddOnValid);
    }
}
