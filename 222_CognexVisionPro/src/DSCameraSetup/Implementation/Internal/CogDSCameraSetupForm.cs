/*
 * Shows a WPF acquisition wizard inside a Windows Forms window, hosted by an ElementHost that
 * fills the client area. The constructor builds the host and the wizard. On load, the owner's
 * title is added to the window title. On closing, the wizard briefly takes focus. Dispose destroys
 * the wizard before releasing components, and a static method shuts down the acquisition setup of
 * every wizard in the wizard's shared list.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;


namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    public class CogDSCameraSetupForm : Form
    {
        private IContainer components;
        private System.Windows.Forms.Integration.ElementHost mWizardElementHost;
        private Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal.CogAcquisitionWizard mWizard;

        internal CogDSCameraSetupForm()
        {
            InitializeComponent();
        }

        internal Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal.CogAcquisitionWizard AcquisitionWizard
        {
            get
            {
                return mWizard;
            }
        }

        // shut down the acquisition setup of every wizard
        //
        public static void ShutdownWizards()
        {
            foreach (Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal.CogAcquisitionWizard wiz in Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal.CogAcquisitionWizard.Wizards)
            {
                wiz.AcqSetup.ShutDown();
            }
        }


        private void CogDSCameraSetupFormLoad (object sender, System.EventArgs e)
        {
            if (Owner != null)
            {
                // With an owner titled "Main", the title becomes "Displacement Sensor Acquisition
                // Wizard - Main"; without an owner it stays unchanged.
                Text = string.Format("{0} - {1}", Text, Owner.Text);
            }
        }

        private void OnFormClosing (object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            bool focusable = AcquisitionWizard.Focusable;
            // WPF only gives focus to a focusable element, so focusability is turned on before
            // Focus() and the saved value is restored afterwards.
            AcquisitionWizard.Focusable = true;
            AcquisitionWizard.Focus();
            AcquisitionWizard.Focusable = false;
            AcquisitionWizard.Focusable = focusable;
        }


        protected override void Dispose(bool disposing)
        {
            // Runs whatever the value of disposing, unlike the components cleanup below.
            if (null != mWizard) mWizard.Destroy();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogDSCameraSetupForm));
            this.mWizardElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.mWizard = new Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal.CogAcquisitionWizard();
            this.SuspendLayout();
            // 
            // mWizardElementHost
            // 
            this.mWizardElementHost.BackColor = System.Drawing.SystemColors.Window;
            this.mWizardElementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mWizardElementHost.Location = new System.Drawing.Point(0, 0);
            this.mWizardElementHost.Name = "mWizardElementHost";
            this.mWizardElementHost.Size = new System.Drawing.Size(1214, 753);
            this.mWizardElementHost.TabIndex = 1;
            this.mWizardElementHost.Text = "WizardElementHost";
            this.mWizardElementHost.Child = this.mWizard;
            // 
            // CogDSCameraSetupForm:
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1214, 753);
            this.Controls.Add(this.mWizardElementHost);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1180, 730);
            this.Name = "CogDSCameraSetupForm";
            this.Text = "Displacement Sensor Acquisition Wizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.CogDSCameraSetupFormLoad);
            this.ResumeLayout(false);
        }
    }
}
