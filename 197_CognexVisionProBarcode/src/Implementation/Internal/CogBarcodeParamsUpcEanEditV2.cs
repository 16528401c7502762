/*
 * Edits the add-on settings of a UPC/EAN barcode parameter object, plus two check boxes the
 * property provider binds by path to UPCE1Enabled and UPCEExpanded. Three radio buttons stand for
 * three combinations of the subject's AddOnEnabled and EAN8AddOnValid. A click goes through
 * SafeSetAddOnEnabledAndEAN8AddOnValid, which writes both values at once, queues the write when
 * the subject is in use and queuing is enabled, or drops it otherwise. Subject change
 * notifications flow back through SubjectValuesChanged into RefreshAddOnComponentsControls, which
 * re-checks the matching button.
 */
using System;
using System.Windows.Forms;

using Cognex.VisionPro.Barcode;
using Cognex.VisionPro.Barcode.Implementation;

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
    /// <summary>
    /// Provides a graphical user interface that allows a user to edit the parameters of a UpcEan.
    /// </summary>
    /// <seealso cref="CogControlV2"/>
    public class CogBarcodeParamsUpcEanEditV2 : CogBarcodeParamsEditBase
    {
        //
        // Constructors

        public CogBarcodeParamsUpcEanEditV2() : this( false, false )
        {
        }

        /// <summary>
        /// The base is built with subjectInUse false and the real value is applied last, once the
        /// controls exist, their Click handlers are attached and their text is loaded.
        /// </summary>
        public CogBarcodeParamsUpcEanEditV2( bool subjectInUse, bool enableDelegateQueuing ) : 
            base( false, enableDelegateQueuing )
        {
            // this call to InitializeComponents can't be removed.  It causes the event handlers
            // in derived classes to be invoked
            InitializeComponent();

            // initialize inherited controls
            InitializeAddOnComponents();

            // init our controls and their strings
            LocalizeStrings();

            // init subject in use value will set the control's range if we are subject in
            // use
            this.SubjectInUse = subjectInUse;
        }

        //
        // Overrides

        protected override void InitializeFromSubject()
        {
            // initialize the base class first
            base.InitializeFromSubject();

            // refresh the add-on radio buttons
            RefreshAddOnComponentsControls();
        }

        /// <summary>
        /// Only the two add-on flags cause a radio refresh; all other changes, including the
        /// enabled flag, are left to the base.
        /// </summary>
        protected override void SubjectValuesChanged( object sender, CogChangedEventArgs e )
        {
            if ( ( e.StateFlags & ( CogBarcodeParamsUpcEan.SfAddOnEnabled | CogBarcodeParamsUpcEan.SfEAN8AddOnValid ) ) != 0 )
            {
                RefreshAddOnComponentsControls();
            }

            // forward the event for enabled updating
            base.SubjectValuesChanged( sender, e );
        }
        
        /// <summary>
        /// The radio buttons are not bound through the property provider, so their enabled state
        /// has to follow SubjectInUse here.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            RefreshAddOnComponentsControlsEnable();

            base.SubjectInUseChanged();
        }

        /// <summary>
        /// Changing queuing alters whether an in-use subject can take a radio click, so the enabled
        /// state is recomputed.
        /// </summary>
        protected override void EnableDelegateQueuingChanged()
        {
            RefreshAddOnComponentsControlsEnable();

            base.EnableDelegateQueuingChanged();
        }

        // Event handlers

        private void radDoNotProcess_Click( object sender, EventArgs e )
        {
            // Acts only when the clicked button ended up checked and there is a subject to write
            // to.
            if ( Subject != null &&
                 radDoNotProcess.Checked )
            {
                SafeSetAddOnEnabledAndEAN8AddOnValid( false, false );
            }
        }

        private void radProcess_Click( object sender, EventArgs e )
        {
            if ( Subject != null &&
                 radProcess.Checked )
            {
                SafeSetAddOnEnabledAndEAN8AddOnValid( true, false );
            }
        }

        private void radProcessEAN8_Click( object sender, EventArgs e )
        {
            if ( Subject != null &&
                 radProcessEAN8.Checked )
            {
                SafeSetAddOnEnabledAndEAN8AddOnValid( true, true );
            }
        }

        // Execute or queue delegate for setting a subject setting

        private void SafeSetAddOnEnabledAndEAN8AddOnValid( bool addOnEnabled, bool ean8AddOnValid )
        {
            // Three outcomes: not in use writes at once and runs electric handling; in use with
            // queuing defers the write; in use without queuing ignores the click, which matches
            // the buttons being disabled in that case.
            if ( Subject != null )
            {
                if ( !this.SubjectInUse )
                {
                    SetAddOnEnabledAndEAN8AddOnValid( Subject, addOnEnabled, ean8AddOnValid );
                    // Runs only after a direct write, not after queuing.
                    HandleElectricity();
                }
                else if ( this.EnableDelegateQueuing )
                {
#pragma warning disable 612
                    // The two booleans are captured now, so the queued write later applies the
                    // choice made at click time to this same subject.
                    mPropertyProvider.DelegateQueue.Enqueue( new Cognex.VisionPro.Implementation.DelegateQueueItem( new SetAddOnEnabledAndEAN8AddOnValidDelegate( SetAddOnEnabledAndEAN8AddOnValid ), Subject, addOnEnabled, ean8AddOnValid ) );
#pragma warning restore 612
                }
            }
        }

        /// <summary>
        /// Matches the signature of the static setter so it can be stored in a queue item.
        /// </summary>
        private delegate void SetAddOnEnabledAndEAN8AddOnValidDelegate( CogBarcodeParamsUpcEan subject, bool addOnEnabled, bool ean8AddOnValid );

        /// <summary>
        /// Static so a queued call needs nothing from the control; it sets both properties one
        /// after the other.
        /// </summary>
        private static void SetAddOnEnabledAndEAN8AddOnValid( CogBarcodeParamsUpcEan subject, bool addOnEnabled, bool ean8AddOnValid )
        {
            // A null subject fails with NotSupportedException instead of being ignored.
            if ( subject == null )
            {
                throw ( new NotSupportedException() );
            }

            subject.AddOnEnabled = addOnEnabled;
            subject.EAN8AddOnValid = ean8AddOnValid;
        }

        // private methods
        private void InitializeAddOnComponents()
        {
            // Wired here by hand because the radio buttons map two properties at once and cannot
            // use a single property path.
            this.radDoNotProcess.Click += new EventHandler( radDoNotProcess_Click );
            this.radProcess.Click += new EventHandler( radProcess_Click );
            this.radProcessEAN8.Click += new EventHandler( radProcessEAN8_Click );
        }

        /// <summary>
        /// Mapping: false/false checks Do Not Process, true/false checks Process, true/true checks
        /// Process EAN-8; false/true and a null subject leave all three unchecked.
        /// </summary>
        private void RefreshAddOnComponentsControls()
        {
            radDoNotProcess.Checked = ( ( Subject != null ) &&
                                        ( Subject.AddOnEnabled == false ) &&
                                        ( Subject.EAN8AddOnValid == false ) );
            radProcess.Checked = ( ( Subject != null ) &&
                                   ( Subject.AddOnEnabled == true ) &&
                                   ( Subject.EAN8AddOnValid == false ) );
            radProcessEAN8.Checked = ( ( Subject != null ) &&
                                       ( Subject.AddOnEnabled == true ) &&
                                       ( Subject.EAN8AddOnValid == true ) );
        }

        /// <summary>
        /// Enabled when the subject is not in use, or when it is in use but writes can be queued;
        /// for example in use with queuing off gives false for all three.
        /// </summary>
        private void RefreshAddOnComponentsControlsEnable()
        {
            radDoNotProcess.Enabled = !this.SubjectInUse | this.EnableDelegateQueuing;
            radProcess.Enabled = !this.SubjectInUse | this.EnableDelegateQueuing;
            radProcessEAN8.Enabled = !this.SubjectInUse | this.EnableDelegateQueuing;
        }

        // private properties

        private CogBarcodeParamsUpcEan Subject
        {
            // A direct cast returns null for no subject and throws if the subject is some other
            // type.
            get
            {
                // Can't check for type because it might be a derived type
                return ( CogBarcodeParamsUpcEan ) GetSubject();
            }
        }

        /// <summary>
        /// Replaces the designer placeholder text (marked with a tilde) and sets tooltips from keys
        /// in the barcode resource set.
        /// </summary>
        private void LocalizeStrings()
        {
            grpAddOnComponents.Text = CogBarcodeParamsEditBase.LocalizeString( "Rk1087" );
            radDoNotProcess.Text = CogBarcodeParamsEditBase.LocalizeString( "Rk1090" );
            radProcess.Text = CogBarcodeParamsEditBase.LocalizeString( "Rk1092" );
            radProcessEAN8.Text = CogBarcodeParamsEditBase.LocalizeString( "Rk1088" );
            chkUPCEUsingNumberSystem1.Text = CogBarcodeParamsEditBase.LocalizeString( "Rk1094" );
            chkExpandUPCEToEAN13.Text = CogBarcodeParamsEditBase.LocalizeString( "Rk1085" );
            mToolTips.SetToolTip( radDoNotProcess, CogBarcodeParamsEditBase.LocalizeString( "Rk1091" ) );
            mToolTips.SetToolTip( radProcess, CogBarcodeParamsEditBase.LocalizeString( "Rk1093" ) );
            mToolTips.SetToolTip( radProcessEAN8, CogBarcodeParamsEditBase.LocalizeString( "Rk1089" ) );
            mToolTips.SetToolTip( chkUPCEUsingNumberSystem1, CogBarcodeParamsEditBase.LocalizeString( "Rk1095" ) );
            mToolTips.SetToolTip( chkExpandUPCEToEAN13, CogBarcodeParamsEditBase.LocalizeString( "Rk1086" ) );
        }

        /// <summary>
        /// Does nothing unless the electric provider is active; the delegate is read into a local
        /// and invoked only if it is not null.
        /// </summary>
        private void HandleElectricity()
        {
            if ( mElectricProvider.Active )
            {
                AssertSafe();

                System.Windows.Forms.MethodInvoker electricDelegate = mPropertyProvider.ExecuteElectricDelegate;

                if ( electricDelegate != null )
                    electricDelegate();
            }
        }

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases designer components only on an explicit dispose, then lets the base class
            // dispose its own parts.
            if( disposing )
            {
                if (components != null)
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
        private void InitializeComponent()
        {
            this.grpAddOnComponents = new System.Windows.Forms.GroupBox();
            this.radProcessEAN8 = new System.Windows.Forms.RadioButton();
            this.radProcess = new System.Windows.Forms.RadioButton();
            this.radDoNotProcess = new System.Windows.Forms.RadioButton();
            this.chkUPCEUsingNumberSystem1 = new System.Windows.Forms.CheckBox();
            this.chkExpandUPCEToEAN13 = new System.Windows.Forms.CheckBox();
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.pnlBasePanel.SuspendLayout();
            this.grpAddOnComponents.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.chkExpandUPCEToEAN13);
            this.pnlBasePanel.Controls.Add(this.chkUPCEUsingNumberSystem1);
            this.pnlBasePanel.Controls.Add(this.pnlSeparator);
            this.pnlBasePanel.Controls.Add(this.grpAddOnComponents);
            // 
            // grpAddOnComponents
            // 
            this.grpAddOnComponents.Controls.Add(this.radProcessEAN8);
            this.grpAddOnComponents.Controls.Add(this.radProcess);
            this.grpAddOnComponents.Controls.Add(this.radDoNotProcess);
            this.grpAddOnComponents.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpAddOnComponents.Location = new System.Drawing.Point(9, 0);
            this.grpAddOnComponents.Name = "grpAddOnComponents";
            this.grpAddOnComponents.Size = new System.Drawing.Size(463, 82);
            this.grpAddOnComponents.TabIndex = 0;
            this.grpAddOnComponents.TabStop = false;
            this.grpAddOnComponents.Text = "~Add-on Components";
            // 
            // radProcessEAN8
            // 
            this.radProcessEAN8.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radProcessEAN8, true);
            this.mElectricProvider.SetElectricIconHidden(this.radProcessEAN8, true);
            this.radProcessEAN8.Location = new System.Drawing.Point(14, 56);
            this.radProcessEAN8.Name = "radProcessEAN8";
            this.radProcessEAN8.Size = new System.Drawing.Size(104, 17);
            this.radProcessEAN8.TabIndex = 2;
            this.radProcessEAN8.TabStop = true;
            this.radProcessEAN8.Text = "~Process EAN-8";
            this.radProcessEAN8.UseVisualStyleBackColor = true;
            // 
            // radProcess
            // 
            this.radProcess.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radProcess, true);
            this.mElectricProvider.SetElectricIconHidden(this.radProcess, true);
            this.radProcess.Location = new System.Drawing.Point(14, 37);
            this.radProcess.Name = "radProcess";
            this.radProcess.Size = new System.Drawing.Size(70, 17);
            this.radProcess.TabIndex = 1;
            this.radProcess.TabStop = true;
            this.radProcess.Text = "~Process";
            this.radProcess.UseVisualStyleBackColor = true;
            // 
            // radDoNotProcess
            // 
            this.radDoNotProcess.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radDoNotProcess, true);
            this.radDoNotProcess.Location = new System.Drawing.Point(14, 18);
            this.radDoNotProcess.Name = "radDoNotProcess";
            this.radDoNotProcess.Size = new System.Drawing.Size(107, 17);
            this.radDoNotProcess.TabIndex = 0;
            this.radDoNotProcess.TabStop = true;
            this.radDoNotProcess.Text = "~Do Not Process";
            this.radDoNotProcess.UseVisualStyleBackColor = true;
            // 
            // chkUPCEUsingNumberSystem1
            // 
            this.chkUPCEUsingNumberSystem1.AutoSize = true;
            this.chkUPCEUsingNumberSystem1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mElectricProvider.SetElectric(this.chkUPCEUsingNumberSystem1, true);
            this.chkUPCEUsingNumberSystem1.Location = new System.Drawing.Point(9, 85);
            this.chkUPCEUsingNumberSystem1.Name = "chkUPCEUsingNumberSystem1";
            this.mPropertyProvider.SetPath(this.chkUPCEUsingNumberSystem1, "UPCE1Enabled");
            this.chkUPCEUsingNumberSystem1.Size = new System.Drawing.Size(463, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUPCEUsingNumberSystem1, Cognex.VisionPro.CogSubjectInUseModeConstants.OnFailStop);
            this.chkUPCEUsingNumberSystem1.TabIndex = 1;
            this.chkUPCEUsingNumberSystem1.Text = "~UPC-E Using Number System 1";
            this.chkUPCEUsingNumberSystem1.UseVisualStyleBackColor = true;
            // 
            // chkExpandUPCEToEAN13
            // 
            this.chkExpandUPCEToEAN13.AutoSize = true;
            this.chkExpandUPCEToEAN13.Dock = System.Windows.Forms.DockStyle.Top;
            this.mElectricProvider.SetElectric(this.chkExpandUPCEToEAN13, true);
            this.chkExpandUPCEToEAN13.Location = new System.Drawing.Point(9, 102);
            this.chkExpandUPCEToEAN13.Name = "chkExpandUPCEToEAN13";
            this.mPropertyProvider.SetPath(this.chkExpandUPCEToEAN13, "UPCEExpanded");
            this.chkExpandUPCEToEAN13.Size = new System.Drawing.Size(463, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkExpandUPCEToEAN13, Cognex.VisionPro.CogSubjectInUseModeConstants.OnFailStop);
            this.chkExpandUPCEToEAN13.TabIndex = 2;
            this.chkExpandUPCEToEAN13.Text = "~Expand UPC-E to EAN-13";
            this.chkExpandUPCEToEAN13.UseVisualStyleBackColor = true;
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSeparator.Location = new System.Drawing.Point(9, 82);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(463, 3);
            this.pnlSeparator.TabIndex = 3;
            // 
            // CogBarcodeParamsUpcEanEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogBarcodeParamsUpcEanEditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.grpAddOnComponents.ResumeLayout(false);
            this.grpAddOnComponents.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        // Fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpAddOnComponents;
        private System.Windows.Forms.RadioButton radProcessEAN8;
        private System.Windows.Forms.RadioButton radProcess;
        private System.Windows.Forms.RadioButton radDoNotProcess;
        /// <summary>
        /// Unlike the radio buttons, these two check boxes are bound by property path and stop on
        /// failure when the subject is in use.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUPCEUsingNumberSystem1;
        private System.Windows.Forms.CheckBox chkExpandUPCEToEAN13;
        private System.Windows.Forms.Panel pnlSeparator;

        #endregion
    }
}
