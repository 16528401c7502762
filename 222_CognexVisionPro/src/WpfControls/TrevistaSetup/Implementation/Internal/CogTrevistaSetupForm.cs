/*
 * Hosts the WPF Trevista wizard inside a Windows Forms window through an ElementHost that fills
 * the client area. InitializeComponent builds the wizard, then the constructor fills its
 * acquisition setup from the given FIFO and property provider and attaches a diagnostic view
 * model. When the form has an owner, loading appends the framegrabber name and serial number to
 * the title. Closing briefly gives the wizard focus, and disposal destroys the wizard before
 * releasing components.
 */
namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Form hosting the Trevista wizard.
    /// </summary>
    public class CogTrevistaSetupForm : Form
    {
        #region Private data members

        private System.ComponentModel.IContainer components;
        private CogTrevistaWizard mWizard;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="acqFifo">Acquistion Fifo that we're configuring</param>
        /// <param name="propertyProvider">Property provider populated by the AcqFifo</param>
        internal CogTrevistaSetupForm(ICogAcqFifo acqFifo, CogToolPropertyProvider propertyProvider, bool useSimulatedTrevistaCustomProperties = false)
        {
            // Must run first: it creates mWizard, which the next two lines dereference.
            InitializeComponent();

            // Initialize the backstage wizard pages
            mWizard.AcqSetup.InitFromAcqFifo(acqFifo, propertyProvider, useSimulatedTrevistaCustomProperties);
            // The view model receives AcqSetup only after InitFromAcqFifo has populated it.
            mWizard.WizardBody.DiagnosticTab.ViewModel = new ViewModels.DiagnosticViewModel(this, mWizard.AcqSetup);
        }

        #endregion

        #region Properties

        internal CogTrevistaWizard TrevistaWizard
        {
            get { return mWizard; }
        }
        #endregion

        #region Public Methods

        public static void ShutdownWizards()
        {
            // Iterates over a copy, so the loop is not broken if Shutdown changes
            // CogTrevistaWizard.Wizards.
            List<CogTrevistaWizard> wizardsList = new List<CogTrevistaWizard>(CogTrevistaWizard.Wizards);
            foreach (CogTrevistaWizard w in wizardsList)
            {
                w.Shutdown();
            }
        }
        #endregion

        #region Event handlers

        private void CogTrevistaSetupFormLoad(object sender, EventArgs e)
        {
            // The title changes only for owned forms, for example to "Trevista Wizard - name :
            // serial".
            if (Owner != null)
            {
                // If we have an owner, tack on the framegrabber name/serial number to our title
                this.Text = String.Format("{0} - {1} : {2}", this.Text, mWizard.AcqSetup.FramegrabberName, mWizard.AcqSetup.FramegrabberSerialNumber);

            }
        }

        /// <summary>
        /// Set focus to Wizard to Enable Command Binding
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            bool orgFocusable = TrevistaWizard.Focusable;
            // Focus succeeds only while the wizard is focusable, so Focusable is forced true here
            // and restored to its original value afterwards.
            TrevistaWizard.Focusable = true;
            TrevistaWizard.Focus();
            TrevistaWizard.Focusable = false;
            TrevistaWizard.Focusable = orgFocusable;
        }
        #endregion

        #region Private Methods

        protected override void Dispose(bool disposing)
        {
            if(mWizard != null)
            {
                // Runs on both the disposing and finalizer paths, while components are released
                // only when disposing.
                mWizard.Destroy();
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogTrevistaSetupForm));
            this.mWizardElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.mWizard = new CogTrevistaWizard(this);
            this.SuspendLayout();
            // 
            // mWizardElementHost
            // 
            this.mWizardElementHost.BackColor = System.Drawing.SystemColors.Window;
            this.mWizardElementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mWizardElementHost.Location = new System.Drawing.Point(0, 0);
            this.mWizardElementHost.Name = "mWizardElementHost";
            this.mWizardElementHost.Size = new System.Drawing.Size(1214, 775);
            this.mWizardElementHost.TabIndex = 1;
            this.mWizardElementHost.Text = "WizardElementHost";
            this.mWizardElementHost.Child = this.mWizard;
            // 
            // CogTrevistaSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1214, 775);
            this.Controls.Add(this.mWizardElementHost);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1180, 775);
            this.Name = "CogTrevistaSetupForm";
            this.Text = "Trevista Wizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.CogTrevistaSetupFormLoad);            
            this.ResumeLayout(false);

         }


        private System.Windows.Forms.Integration.ElementHost mWizardElementHost;
        #endregion
    }
}
