/*
 * Reports a 1394 DCAM bus configuration change. Events passed to LogResetEvent are forwarded to
 * the embedded tracker control, which sits in the split container's lower panel. That panel starts
 * collapsed; the Details button toggles it and switches the form height between 180 and 580.
 * Closing the form, through OK or the window frame, is cancelled in FormClosing and only hides it,
 * so the same instance keeps its logged events and can be shown again.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// This Form notifies the user about a 1394DCAM bus configuration change
    /// </summary>
    public class Cog1394BusConfigChangeForm : System.Windows.Forms.Form
    {
        public Cog1394BusConfigChangeForm()
        {
            InitializeComponent();

            // load up the resource manager and do some setup from resource file primarily for l10n purposes
            this.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkbusResetInfoLabel");
            // The window title and this label are read from the same resource key, so they always
            // show the same text.
            busResetInfoLabel.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkbusResetInfoLabel");
            busResetInfoTextBox.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkbusResetInfoTextBox");
            showLogDetailsButton.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkshowLogDetailsButton");
            okButton.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkokButton");
            helpButton.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkhelpButton");

            // keeps the logging text box from starting up with its text highlighted
            busResetInfoTextBox.SelectionStart = 0;

        }

        private Cog1394BusConfigChangeTracker cog1394BusConfigChangeTracker1;
        private System.Windows.Forms.Button showLogDetailsButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TextBox busResetInfoTextBox;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Label busResetInfoLabel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.ComponentModel.IContainer components;  // Required designer variable.

        /// <summary>
        /// Takes the sender and event-argument pair of a bus configuration change event, so it can
        /// be subscribed directly. It does no logging itself; the tracker control records the
        /// event.
        /// </summary>
        public void LogResetEvent(object sender, Cog1394DCAMBusConfigurationChangedEventArgs e)
        {
            cog1394BusConfigChangeTracker1.LogResetEvent(sender, e);
        }

        /// <summary>
        /// Because closing is cancelled here, okButton_Click's Close call also ends up only hiding
        /// the form. The form is not disposed by closing it.
        /// </summary>
        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // hide the form instead of closing it
            e.Cancel = true;
            this.Hide();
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


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.showLogDetailsButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.busResetInfoTextBox = new System.Windows.Forms.TextBox();
            this.helpButton = new System.Windows.Forms.Button();
            this.busResetInfoLabel = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cog1394BusConfigChangeTracker1 = new Cognex.VisionPro.QuickBuild.Cog1394BusConfigChangeTracker();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // showLogDetailsButton
            // 
            this.showLogDetailsButton.Location = new System.Drawing.Point(73, 102);
            this.showLogDetailsButton.Name = "showLogDetailsButton";
            this.showLogDetailsButton.Size = new System.Drawing.Size(86, 32);
            this.showLogDetailsButton.TabIndex = 13;
            this.showLogDetailsButton.Text = "Details";
            this.showLogDetailsButton.UseVisualStyleBackColor = true;
            this.showLogDetailsButton.Click += new System.EventHandler(this.ShowLogDetailsButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(373, 102);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(86, 32);
            this.okButton.TabIndex = 12;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // busResetInfoTextBox
            // 
            this.busResetInfoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.busResetInfoTextBox.Location = new System.Drawing.Point(47, 44);
            this.busResetInfoTextBox.Multiline = true;
            this.busResetInfoTextBox.Name = "busResetInfoTextBox";
            this.busResetInfoTextBox.ReadOnly = true;
            this.busResetInfoTextBox.Size = new System.Drawing.Size(555, 40);
            this.busResetInfoTextBox.TabIndex = 10;
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(483, 102);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(86, 32);
            this.helpButton.TabIndex = 11;
            this.helpButton.Text = "Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // busResetInfoLabel
            // 
            this.busResetInfoLabel.AutoSize = true;
            this.busResetInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.busResetInfoLabel.ForeColor = System.Drawing.Color.Red;
            this.busResetInfoLabel.Location = new System.Drawing.Point(15, 17);
            this.busResetInfoLabel.Name = "busResetInfoLabel";
            this.busResetInfoLabel.Size = new System.Drawing.Size(523, 24);
            this.busResetInfoLabel.TabIndex = 9;
            this.busResetInfoLabel.Text = "1394DCAM (Fire Wire) Bus Configuration Has Changed";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.busResetInfoTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.showLogDetailsButton);
            this.splitContainer1.Panel1.Controls.Add(this.busResetInfoLabel);
            this.splitContainer1.Panel1.Controls.Add(this.okButton);
            this.splitContainer1.Panel1.Controls.Add(this.helpButton);
            this.splitContainer1.Panel1MinSize = 155;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.cog1394BusConfigChangeTracker1);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(616, 153);
            this.splitContainer1.SplitterDistance = 155;
            this.splitContainer1.TabIndex = 14;
            // 
            // cog1394BusConfigChangeTracker1
            // 
            this.cog1394BusConfigChangeTracker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cog1394BusConfigChangeTracker1.Location = new System.Drawing.Point(0, 0);
            this.cog1394BusConfigChangeTracker1.Name = "cog1394BusConfigChangeTracker1";
            this.cog1394BusConfigChangeTracker1.Size = new System.Drawing.Size(616, 409);
            this.cog1394BusConfigChangeTracker1.TabIndex = 0;
            // 
            // Cog1394BusConfigChangeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(616, 153);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Cog1394BusConfigChangeForm";
            this.Text = "1394DCAM (Fire Wire) Bus Configuration Changed";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public event DetatilsToggledEventHandler detailsToggled;
        public delegate void DetatilsToggledEventHandler(object sender, System.EventArgs e);

        /// <summary>
        /// The Visible argument is not passed on; subscribers receive empty EventArgs, and nothing
        /// is raised when there are no subscribers.
        /// </summary>
        internal void OnDetailsToggled(bool Visible)
        {
            if (detailsToggled != null)
                detailsToggled(this, new EventArgs());
        }

        private void ShowLogDetailsButton_Click(object sender, EventArgs e)
        {
            if (splitContainer1.Panel2Collapsed == true)
            {
                // Expanding restores SplitterDistance to 155, equal to Panel1MinSize, so the
                // message area keeps its height and the tracker panel takes the rest of the
                // 580-pixel form.
                this.Height = 580;
                splitContainer1.Panel2Collapsed = false;
                splitContainer1.SplitterDistance = 155;
            }
            else
            {
                // Collapsing hides the tracker panel and shrinks the form back to the message area
                // only.
                this.Height = 180;
                splitContainer1.Panel2Collapsed = true;
            }
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void helpButton_Click(object sender, System.EventArgs e)
        {
            // Opens the programming reference help file at the topic for the bus configuration
            // change event.
            this.ShowHelp("ProgrammingReference.chm", "Cognex.VisionPro.ICog1394DCAMAccess.BusConfigurationChanged.html");
        }

        protected void ShowHelp(string helpFileName, string keyWord)
        {
            CogBrowsigator.ShowHelpHelper(this, helpFileName, keyWord);
        }
        #endregion
    }
}
