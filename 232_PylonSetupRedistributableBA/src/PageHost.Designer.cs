namespace Pylon.Setup.Redistributable.BA
{
    partial class PageHost
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageHost));
            this.nextButton = new Pylon.Setup.Redistributable.BA.ShieldButton();
            this.cancelButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.subtitleLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.topDivider = new System.Windows.Forms.Label();
            this.bottomDivider = new System.Windows.Forms.Label();
            this.wizardControl = new Pylon.Setup.Redistributable.BA.WizardControl();
            this.emptyTabPage = new System.Windows.Forms.TabPage();
            this.licenseTabPage = new System.Windows.Forms.TabPage();
            this.licenseAgreementPage1 = new Pylon.Setup.Redistributable.BA.LicenseAgreementPage();
            this.destinationPathTabPage = new System.Windows.Forms.TabPage();
            this.destinationPage1 = new Pylon.Setup.Redistributable.BA.DestinationPage();
            this.progressTabPage = new System.Windows.Forms.TabPage();
            this.progressPage1 = new Pylon.Setup.Redistributable.BA.ProgressPage();
            this.goodbyeTabPage = new System.Windows.Forms.TabPage();
            this.finishPage1 = new Pylon.Setup.Redistributable.BA.FinishPage();
            this.errorPage = new System.Windows.Forms.TabPage();
            this.tabPage5 = new Pylon.Setup.Redistributable.BA.Pages.ErrorPage();
            this.FinishNoChanges = new System.Windows.Forms.TabPage();
            this.finishNoChangesPage1 = new Pylon.Setup.Redistributable.BA.FinishNoChangesPage();
            this.buttonPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.licenseTabPage.SuspendLayout();
            this.destinationPathTabPage.SuspendLayout();
            this.progressTabPage.SuspendLayout();
            this.goodbyeTabPage.SuspendLayout();
            this.errorPage.SuspendLayout();
            this.FinishNoChanges.SuspendLayout();
            this.SuspendLayout();
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.ElevationRequired = false;
            this.nextButton.Name = "nextButton";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.OnNextButtonClick);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.CausesValidation = false;
            this.backButton.Name = "backButton";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.OnBackButtonClick);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.backButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.nextButton);
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Name = "buttonPanel";
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.SystemColors.Window;
            this.headerPanel.Controls.Add(this.subtitleLabel);
            this.headerPanel.Controls.Add(this.titleLabel);
            this.headerPanel.Controls.Add(this.logoPictureBox);
            resources.ApplyResources(this.headerPanel, "headerPanel");
            this.headerPanel.Name = "headerPanel";
            // 
            // subtitleLabel
            // 
            resources.ApplyResources(this.subtitleLabel, "subtitleLabel");
            this.subtitleLabel.Name = "subtitleLabel";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // logoPictureBox
            // 
            resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
            this.logoPictureBox.Image = global::Pylon.Setup.Redistributable.BA.Properties.Resources.PylonLogo48;
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.TabStop = false;
            // 
            // topDivider
            // 
            this.topDivider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.topDivider, "topDivider");
            this.topDivider.Name = "topDivider";
            // 
            // bottomDivider
            // 
            this.bottomDivider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.bottomDivider, "bottomDivider");
            this.bottomDivider.Name = "bottomDivider";
            // 
            // wizardControl
            // 
            resources.ApplyResources(this.wizardControl, "wizardControl");
            this.wizardControl.Controls.Add(this.emptyTabPage);
            this.wizardControl.Controls.Add(this.licenseTabPage);
            this.wizardControl.Controls.Add(this.destinationPathTabPage);
            this.wizardControl.Controls.Add(this.progressTabPage);
            this.wizardControl.Controls.Add(this.goodbyeTabPage);
            this.wizardControl.Controls.Add(this.errorPage);
            this.wizardControl.Controls.Add(this.FinishNoChanges);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.SelectedIndex = 0;
            this.wizardControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.wizardControl.TabStop = false;
            this.wizardControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.OnTabSelected);
            this.wizardControl.Deselected += new System.Windows.Forms.TabControlEventHandler(this.OnTabDeselected);
            // 
            // emptyTabPage
            // 
            resources.ApplyResources(this.emptyTabPage, "emptyTabPage");
            this.emptyTabPage.Name = "emptyTabPage";
            this.emptyTabPage.UseVisualStyleBackColor = true;
            // 
            // licenseTabPage
            // 
            this.licenseTabPage.Controls.Add(this.licenseAgreementPage1);
            resources.ApplyResources(this.licenseTabPage, "licenseTabPage");
            this.licenseTabPage.Name = "licenseTabPage";
            this.licenseTabPage.UseVisualStyleBackColor = true;
            // 
            // licenseAgreementPage1
            // 
            this.licenseAgreementPage1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.licenseAgreementPage1, "licenseAgreementPage1");
            this.licenseAgreementPage1.IsNextButtonEnabled = false;
            this.licenseAgreementPage1.Name = "licenseAgreementPage1";
            // 
            // destinationPathTabPage
            // 
            this.destinationPathTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.destinationPathTabPage.Controls.Add(this.destinationPage1);
            resources.ApplyResources(this.destinationPathTabPage, "destinationPathTabPage");
            this.destinationPathTabPage.Name = "destinationPathTabPage";
            // 
            // destinationPage1
            // 
            resources.ApplyResources(this.destinationPage1, "destinationPage1");
            this.destinationPage1.IsNextButtonEnabled = true;
            this.destinationPage1.Name = "destinationPage1";
            // 
            // progressTabPage
            // 
            this.progressTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.progressTabPage.Controls.Add(this.progressPage1);
            resources.ApplyResources(this.progressTabPage, "progressTabPage");
            this.progressTabPage.Name = "progressTabPage";
            // 
            // progressPage1
            // 
            this.progressPage1.CurrentActionText = null;
            this.progressPage1.CurrentPackageName = null;
            this.progressPage1.IsCanceling = false;
            this.progressPage1.IsNextButtonEnabled = true;
            resources.ApplyResources(this.progressPage1, "progressPage1");
            this.progressPage1.Name = "progressPage1";
            this.progressPage1.Progress = 0;
            // 
            // goodbyeTabPage
            // 
            this.goodbyeTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.goodbyeTabPage.Controls.Add(this.finishPage1);
            resources.ApplyResources(this.goodbyeTabPage, "goodbyeTabPage");
            this.goodbyeTabPage.Name = "goodbyeTabPage";
            // 
            // finishPage1
            // 
            this.finishPage1.BackColor = System.Drawing.SystemColors.Control;
            this.finishPage1.IsNextButtonEnabled = true;
            resources.ApplyResources(this.finishPage1, "finishPage1");
            this.finishPage1.Name = "finishPage1";
            // 
            // errorPage
            // 
            this.errorPage.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.errorPage, "errorPage");
            this.errorPage.Name = "errorPage";
            this.errorPage.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage5.IsNextButtonEnabled = true;
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            // 
            // FinishNoChanges
            // 
            this.FinishNoChanges.BackColor = System.Drawing.SystemColors.Control;
            this.FinishNoChanges.Controls.Add(this.finishNoChangesPage1);
            resources.ApplyResources(this.FinishNoChanges, "FinishNoChanges");
            this.FinishNoChanges.Name = "FinishNoChanges";
            // 
            // finishNoChangesPage1
            // 
            this.finishNoChangesPage1.IsNextButtonEnabled = true;
            resources.ApplyResources(this.finishNoChangesPage1, "finishNoChangesPage1");
            this.finishNoChangesPage1.Name = "finishNoChangesPage1";
            // 
            // PageHost
            // 
            this.AcceptButton = this.nextButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.bottomDivider);
            this.Controls.Add(this.topDivider);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.headerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PageHost";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.OnPageHostLoad);
            this.buttonPanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.licenseTabPage.ResumeLayout(false);
            this.destinationPathTabPage.ResumeLayout(false);
            this.progressTabPage.ResumeLayout(false);
            this.goodbyeTabPage.ResumeLayout(false);
            this.errorPage.ResumeLayout(false);
            this.FinishNoChanges.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Pylon.Setup.Redistributable.BA.ShieldButton nextButton;
        private System.Windows.Forms.Button cancelButton;
        private WizardControl wizardControl;
        private System.Windows.Forms.TabPage destinationPathTabPage;
        private System.Windows.Forms.TabPage progressTabPage;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label topDivider;
        private System.Windows.Forms.Label bottomDivider;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Label subtitleLabel;
        private System.Windows.Forms.Label titleLabel;
        private DestinationPage destinationPage1;
        private ProgressPage progressPage1;
        private System.Windows.Forms.TabPage goodbyeTabPage;
        private FinishPage finishPage1;
        private System.Windows.Forms.TabPage licenseTabPage;
        private LicenseAgreementPage licenseAgreementPage1;
        private System.Windows.Forms.TabPage errorPage;
        private Pylon.Setup.Redistributable.BA.Pages.ErrorPage tabPage5;
        private System.Windows.Forms.TabPage FinishNoChanges;
        private FinishNoChangesPage finishNoChangesPage1;
        private System.Windows.Forms.TabPage emptyTabPage;

    }
}
