/*
 * Shows the setup failure screen: a fixed explanation, the install service's specific error text,
 * a link that opens the engine's log file, and a link that opens the support address. Initialize
 * must run before the page is shown, because ContentText and both link handlers read
 * installService, and the Content label's binding is added there. Closing this page exits the
 * application without asking for confirmation.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Pylon.Setup.Model.Engine;
using Pylon.Setup.Model.Services;
using Pylon.Setup.Redistributable.BA.Properties;

namespace Pylon.Setup.Redistributable.BA.Pages
{
    public class ErrorPage : Page
    {
        private IContainer components;
        private Label Content;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private LinkLabel HyperlinkErrorLinkLabel;
        private Label label5;
        private Label label6;
        private LinkLabel HyperlinkLikeLinkLabel;

        public ErrorPage()
        {
            InitializeComponent();
        }

        public override string Title => Resources.ErrorPageTitle;

        public override string Subtitle => Resources.ErrorPageSubtitle;

        /// <summary>
        /// Source for the Content label's text; when SpecificError is null or empty it falls back
        /// to the generic unexpected-error text.
        /// </summary>
        public string ContentText 
        {
            get
            {
                if (!string.IsNullOrEmpty(installService.SpecificError))
                {
                    return installService.SpecificError;
                }

                return Resources.UnexpectedErrorText;
            }
        }

        public override string CancelButtonText => Pylon.Setup.Model.Properties.Resources.Close;

        public override bool IsBackButtonVisible => false;

        public override bool IsCancelButtonVisible => true;

        public override bool IsNextButtonVisible => false;

        public override void Initialize(ISettingsService settingsService, IInstallService installService)
        {
            this.installService = installService;
            this.settingsService = settingsService;
            // The binding is added only here, so Initialize should run once per page instance; a
            // second call would bind the same property twice.
            Content.DataBindings.Add(new Binding("text", this, "ContentText"));
        }

        public override void Activate()
        {
        }

        public override bool OnCancel(bool showGoodbyeScreen)
        {
            // Replaces the base dirty-settings confirmation: the application is asked to exit
            // unconditionally, and false is returned.
            Application.Exit();
            return false;
        }

        private void HyperlinkErrorLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string fileName = installService.SetupEngine.LogFileName;
            // When there is no log file name, the click does nothing; if the file cannot be
            // opened, the failure is only logged.
            if (!string.IsNullOrEmpty(fileName))
            {
                try
                {
                    Process.Start(fileName);
                }
                catch (Exception ex)
                {
                    installService.SetupEngine.Log(LogLevel.Error, "{0} was thrown with the message: {1}", ex.GetType().FullName, ex.Message);
                }
            }
        }

        private void HyperlinkLikeLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the support resource with the shell's default handler; any error goes to
                // the setup log.
                Process.Start(new ProcessStartInfo(Resources.Support));
            }
            catch (Exception ex)
            {
                installService.SetupEngine.Log(LogLevel.Error, "{0} was thrown with the message: {1}", ex.GetType().FullName, ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Content = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.HyperlinkErrorLinkLabel = new LinkLabel();
            this.label5 = new Label();
            this.label6 = new Label();
            this.HyperlinkLikeLinkLabel = new LinkLabel();
            this.SuspendLayout();
            // 
            // Content
            // 
            this.Content.ImeMode = ImeMode.NoControl;
            this.Content.Location = new Point(19, 71);
            this.Content.Name = "Content";
            this.Content.Size = new Size(451, 56);
            this.Content.TabIndex = 1;
            this.Content.Text = "Error Message";
            // 
            // label1
            // 
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.Location = new Point(19, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(451, 28);
            this.label1.TabIndex = 2;
            this.label1.Text = "We're sorry, but the installation could not be completed.";
            // 
            // label2
            // 
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new Point(19, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(451, 21);
            this.label2.TabIndex = 3;
            this.label2.Text = "The following error has occurred:";
            // 
            // label3
            // 
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ImeMode = ImeMode.NoControl;
            this.label3.Location = new Point(19, 127);
            this.label3.Name = "label3";
            this.label3.Size = new Size(451, 28);
            this.label3.TabIndex = 4;
            this.label3.Text = "Your system has not been modified. Please restart the setup to try again.";
            // 
            // label4
            // 
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ImeMode = ImeMode.NoControl;
            this.label4.Location = new Point(19, 155);
            this.label4.Name = "label4";
            this.label4.Size = new Size(58, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Check the";
            // 
            // HyperlinkErrorLinkLabel
            // 
            this.HyperlinkErrorLinkLabel.AutoSize = true;
            this.HyperlinkErrorLinkLabel.Location = new Point(71, 155);
            this.HyperlinkErrorLinkLabel.Name = "HyperlinkErrorLinkLabel";
            this.HyperlinkErrorLinkLabel.Size = new Size(50, 13);
            this.HyperlinkErrorLinkLabel.TabIndex = 6;
            this.HyperlinkErrorLinkLabel.TabStop = true;
            this.HyperlinkErrorLinkLabel.Text = "Error Log";
            this.HyperlinkErrorLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.HyperlinkErrorLinkLabel_LinkClicked);
            // 
            // label5
            // 
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ImeMode = ImeMode.NoControl;
            this.label5.Location = new Point(19, 169);
            this.label5.Name = "label5";
            this.label5.Size = new Size(451, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "save the log file before closing the setup wizard and contact Basler Support: ";
            // 
            // label6
            // 
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ImeMode = ImeMode.NoControl;
            this.label6.Location = new Point(117, 155);
            this.label6.Name = "label6";
            this.label6.Size = new Size(353, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "for the source of the problem. If you need assistance,";
            // 
            // HyperlinkLikeLinkLabel
            // 
            this.HyperlinkLikeLinkLabel.AutoSize = true;
            this.HyperlinkLikeLinkLabel.Location = new Point(19, 182);
            this.HyperlinkLikeLinkLabel.Name = "HyperlinkLikeLinkLabel";
            this.HyperlinkLikeLinkLabel.Size = new Size(176, 13);
            this.HyperlinkLikeLinkLabel.TabIndex = 9;
            this.HyperlinkLikeLinkLabel.TabStop = true;
            this.HyperlinkLikeLinkLabel.Text = "http://www.vendor.example/support";
            this.HyperlinkLikeLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.HyperlinkLikeLinkLabel_LinkClicked);
            // 
            // ErrorPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.HyperlinkLikeLinkLabel);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.HyperlinkErrorLinkLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Content);
            this.Name = "ErrorPage";
            this.Size = new Size(490, 250);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
