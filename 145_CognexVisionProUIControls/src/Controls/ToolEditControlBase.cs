/*
 * Defines the child controls of the tool edit control and how it is torn down; the layout is built
 * in InitializeComponent. The toolbar sits at the top and the status strip at the bottom. A split
 * container holds the settings tab area in its fixed first panel and the local record display in
 * its second panel. A label over the lower-left corner shows the control state. Every toolbar
 * click goes through ItemClicked to tbrButtons_ButtonClick, which picks the action by the item's
 * Tag. Some toggle buttons also have their own Click handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Rbbt;
using MivaNix;
using MivaNix.Display;
using MivaNix.ImageProcessing;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Controls
{
    /// <summary>
    /// Designer for the <see cref="ToolEditControlBase">ToolEditControlBase</see> class.
    /// </summary>
    public partial class ToolEditControlBase
    {
        protected System.Windows.Forms.Label LblControlState;
        protected System.Windows.Forms.SplitContainer MainSplitContainer;
        /// <summary>
        /// Local display, docked Fill in the second split panel; LocalDisplayVisible collapses that
        /// panel when the display is hidden.
        /// </summary>
        protected MivaNix.Display.RecordCollectionDisplay MRecordCollectionDisplay;
        protected Cognex.VisionProUI.Controls.Implementation.ObjectEditor ObjectEditor;
        /// <summary>
        /// Status strip panels sit at item indexes 0 to 6, with separators at the odd indexes;
        /// sbrStatus_MouseMove picks each panel's tooltip by that index.
        /// </summary>
        protected System.Windows.Forms.ToolStripStatusLabel SbpIcon;
        /// <summary>
        /// Shows the run status processing time, and SbpTotalTime shows the total time;
        /// UpdateStatusBar sets or clears both.
        /// </summary>
        protected ToolEditControlBase.DurationInMsStatusBarPanel SbpProcessingTime;
        protected System.Windows.Forms.ToolStripSeparator SbpSeparator1;
        protected System.Windows.Forms.ToolStripSeparator SbpSeparator2;
        protected System.Windows.Forms.ToolStripSeparator SbpSeparator3;
        protected System.Windows.Forms.ToolStripStatusLabel SbpStatusMessage;
        protected ToolEditControlBase.DurationInMsStatusBarPanel SbpTotalTime;
        protected System.Windows.Forms.StatusStrip SbrStatus;
        protected System.Windows.Forms.TabControl TabControl;
        protected System.Windows.Forms.ToolStripButton TbbElectric;
        protected System.Windows.Forms.ToolStripButton TbbFloatingDisplay;
        protected System.Windows.Forms.ToolStripButton TbbFloatingResults;
        protected System.Windows.Forms.ToolStripButton TbbHelp;
        protected System.Windows.Forms.ToolStripButton TbbLocalDisplay;
        protected System.Windows.Forms.ToolStripButton TbbObjectEditor;
        protected System.Windows.Forms.ToolStripButton TbbOpen;
        /// <summary>
        /// Protect button, which the designer leaves hidden and disabled; ForceDisableTbbProtect
        /// also starts out true.
        /// </summary>
        protected System.Windows.Forms.ToolStripButton TbbProtect;
        protected System.Windows.Forms.ToolStripButton TbbReset;
        protected System.Windows.Forms.ToolStripButton TbbRun;
        protected System.Windows.Forms.ToolStripButton TbbSave;
        protected System.Windows.Forms.ToolStripButton TbbSaveAs;
        protected System.Windows.Forms.ToolStripSeparator TbbSep1;
        protected System.Windows.Forms.ToolStripSeparator TbbSep2;
        protected System.Windows.Forms.ToolStripSeparator TbbSep3;
        protected System.Windows.Forms.ToolStripButton TbbToolTips;
        /// <summary>
        /// Toolbar whose ItemClicked event feeds tbrButtons_ButtonClick; buttons with a string Tag
        /// the switch doesn't handle fall through to its default case.
        /// </summary>
        protected Cognex.VisionProUI.Controls.Implementation.ToolStripWithClickThrough TbrButtons;
        protected System.Windows.Forms.TabPage TpgSettings;

        /// <summary>
        /// Designer container; disposed first in Dispose, before the manual teardown of handlers
        /// and floating windows.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Unhooks Ran from the current tool so a later run does not call UpdateStatusBar
                // on a disposed control.
                DetachSubjectEvents();
                UnsubscribeToolStripEvents();
                CloseObjectEditor();
                _mFloatingResults?.Dispose();
                // Hiding the local display clears its subject and removes its shape and record
                // handlers before it is disposed below.
                SetLocalDisplayVisible(false);
                // Floating-collection handlers are detached before the floating displays are
                // disposed in the loop, so that teardown does not go back through
                // FloatingDisplayRemoved.
                UnsubscribeFloatingDisplaysEvents();
                UnsubscribeStatusBarEvents();
                foreach (FloatingRecordCollectionDisplay floatingRecordCollectionDisplay in _mFloatingDisplays)
                {
                    floatingRecordCollectionDisplay?.Dispose();
                }
                MRecordCollectionDisplay?.Dispose();
                _mSaveOptionsMenu?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// /// Required method for Designer support - do not modify /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolEditControlBase));
            this.SbrStatus = new System.Windows.Forms.StatusStrip();
            this.SbpIcon = new System.Windows.Forms.ToolStripStatusLabel();
            this.SbpSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SbpSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.SbpSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SbpProcessingTime = new ToolEditControlBase.DurationInMsStatusBarPanel();
            this.SbpTotalTime = new ToolEditControlBase.DurationInMsStatusBarPanel();
            this.SbpStatusMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.TbrButtons = new ToolStripWithClickThrough();
            this.TbbRun = new System.Windows.Forms.ToolStripButton();
            this.TbbElectric = new System.Windows.Forms.ToolStripButton();
            this.TbbLocalDisplay = new System.Windows.Forms.ToolStripButton();
            this.TbbFloatingDisplay = new System.Windows.Forms.ToolStripButton();
            this.TbbSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.TbbOpen = new System.Windows.Forms.ToolStripButton();
            this.TbbSave = new System.Windows.Forms.ToolStripButton();
            this.TbbSaveAs = new System.Windows.Forms.ToolStripButton();
            this.TbbProtect = new System.Windows.Forms.ToolStripButton();
            this.TbbReset = new System.Windows.Forms.ToolStripButton();
            this.TbbSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.TbbFloatingResults = new System.Windows.Forms.ToolStripButton();
            this.TbbObjectEditor = new System.Windows.Forms.ToolStripButton();
            this.TbbSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.TbbToolTips = new System.Windows.Forms.ToolStripButton();
            this.TbbHelp = new System.Windows.Forms.ToolStripButton();
            this.MRecordCollectionDisplay = new MivaNix.Display.RecordCollectionDisplay();
            this.TabControl = new Cognex.VisionProUI.Controls.Implementation.Internal.CustomTabControl();
            this.TpgSettings = new System.Windows.Forms.TabPage();
            this.LblControlState = new System.Windows.Forms.Label();
            this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.TabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).BeginInit();
            this.MainSplitContainer.Panel1.SuspendLayout();
            this.MainSplitContainer.Panel2.SuspendLayout();
            this.MainSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.SbrStatus.Name = "SbrStatus";
            this.SbrStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SbpIcon,
            this.SbpSeparator1,
            this.SbpProcessingTime,
            this.SbpSeparator2,
            this.SbpTotalTime,
            this.SbpSeparator3,
            this.SbpStatusMessage});
            this.SbrStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SbrStatus.Stretch = true;
            this.SbrStatus.TabIndex = 1;
            this.SbrStatus.BackColor = System.Drawing.Color.Transparent;
            this.SbrStatus.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            ((System.Windows.Forms.FlowLayoutSettings)this.SbrStatus.LayoutSettings).WrapContents = false;
            // 
            // SbpIcon
            // 
            this.SbpIcon.Name = "SbpIcon";
            this.SbpIcon.Width = 18;
            // 
            // SbpProcessingTime
            // 
            this.SbpProcessingTime.Name = "SbpProcessingTime";
            // 
            // SbpTotalTime
            // 
            this.SbpTotalTime.Name = "SbpTotalTime";
            // 
            // SbpStatusMessage
            // 
            this.SbpStatusMessage.Name = "SbpStatusMessage";
            this.SbpStatusMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TbrButtons
            // 
            this.TbrButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TbbRun,
            this.TbbElectric,
            this.TbbLocalDisplay,
            this.TbbFloatingDisplay,
            this.TbbSep1,
            this.TbbOpen,
            this.TbbSave,
            this.TbbSaveAs,
            this.TbbProtect,
            this.TbbReset,
            this.TbbSep2,
            this.TbbFloatingResults,
            this.TbbObjectEditor,
            this.TbbSep3,
            this.TbbToolTips,
            this.TbbHelp});
            this.TbrButtons.Name = "TbrButtons";
            this.TbrButtons.ShowItemToolTips = true;
            this.TbrButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.TbrButtons.Stretch = true;
            this.TbrButtons.TabIndex = 2;
            this.TbrButtons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TbrButtons.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(tbrButtons_ButtonClick);
            this.TbrButtons.BackColor = System.Drawing.Color.Transparent;
            // 
            // TbbRun
            // 
            this.TbbRun.Enabled = false;
            this.TbbRun.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.Rerun;
            this.TbbRun.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbRun.Name = "TbbRun";
            this.TbbRun.Tag = "Run";
            this.TbbRun.ToolTipText = "~Run";
            // 
            // TbbElectric
            // 
            this.TbbElectric.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.Electric;
            this.TbbElectric.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbElectric.Name = "TbbElectric";
            this.TbbElectric.CheckOnClick = true;
            this.TbbElectric.Tag = "Electric";
            this.TbbElectric.ToolTipText = "~Electric Mode";
            this.TbbElectric.Click += new System.EventHandler(this.TbbElectric_Click);
            // 
            // TbbLocalDisplay
            // 
            this.TbbLocalDisplay.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.LocalDisplay;
            this.TbbLocalDisplay.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbLocalDisplay.Name = "TbbLocalDisplay";
            this.TbbLocalDisplay.CheckOnClick = true;
            this.TbbLocalDisplay.Checked = true;
            this.TbbLocalDisplay.Tag = "LocalDisplay";
            this.TbbLocalDisplay.ToolTipText = "~Local Display";
            this.TbbLocalDisplay.Click += new System.EventHandler(this.TbbLocalDisplay_Click);
            // 
            // TbbFloatingDisplay
            // 
            this.TbbFloatingDisplay.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.FloatingDisplay;
            this.TbbFloatingDisplay.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbFloatingDisplay.Name = "TbbFloatingDisplay";
            this.TbbFloatingDisplay.Tag = "FloatingDisplay";
            this.TbbFloatingDisplay.ToolTipText = "~Floating Display";
            // 
            // TbbSep1
            // 
            this.TbbSep1.Name = "TbbSep1";
            // 
            // TbbOpen
            // 
            this.TbbOpen.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.ToolBlock_Open;
            this.TbbOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbOpen.Name = "TbbOpen";
            this.TbbOpen.Tag = "Open";
            this.TbbOpen.ToolTipText = "~Open";
            // 
            // TbbSave
            // 
            this.TbbSave.Enabled = false;
            this.TbbSave.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.ToolBlock_Save;
            this.TbbSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbSave.Name = "TbbSave";
            this.TbbSave.Tag = "Save";
            this.TbbSave.ToolTipText = "~Save";
            // 
            // TbbSaveAs
            // 
            this.TbbSaveAs.Enabled = false;
            this.TbbSaveAs.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.ToolBlock_SaveAs;
            this.TbbSaveAs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbSaveAs.Name = "TbbSaveAs";
            this.TbbSaveAs.Tag = "SaveAs";
            this.TbbSaveAs.ToolTipText = "~Save As";
            // 
            // TbbProtect
            // 
            this.TbbProtect.Enabled = false;
            this.TbbProtect.ImageKey = "protect.ico";
            this.TbbProtect.Name = "TbbProtect";
            this.TbbProtect.Tag = "Protect";
            this.TbbProtect.ToolTipText = "~Protect";
            this.TbbProtect.Visible = false;
            // 
            // TbbReset
            // 
            this.TbbReset.Enabled = false;
            this.TbbReset.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.Reset;
            this.TbbReset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbReset.Name = "TbbReset";
            this.TbbReset.Tag = "Reset";
            this.TbbReset.ToolTipText = "~Reset";
            // 
            // TbbSep2
            // 
            this.TbbSep2.Name = "TbbSep2";
            // 
            // TbbFloatingResults
            // 
            this.TbbFloatingResults.Enabled = false;
            this.TbbFloatingResults.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.FloatingResults;
            this.TbbFloatingResults.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbFloatingResults.Name = "TbbFloatingResults";
            this.TbbFloatingResults.CheckOnClick = true;
            this.TbbFloatingResults.Tag = "FloatingResults";
            this.TbbFloatingResults.ToolTipText = "~Show Floating Results";
            this.TbbFloatingResults.Click += new System.EventHandler(this.TbbFloatingResults_Click);
            // 
            // TbbObjectEditor
            // 
            this.TbbObjectEditor.Enabled = false;
            this.TbbObjectEditor.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.ObjectEditor;
            this.TbbObjectEditor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbObjectEditor.Name = "TbbObjectEditor";
            this.TbbObjectEditor.CheckOnClick = true;
            this.TbbObjectEditor.Tag = "ObjectEditor";
            this.TbbObjectEditor.ToolTipText = "~Show Object Editor";
            this.TbbObjectEditor.Click += new System.EventHandler(this.TbbObjectEditor_Click);
            // 
            // TbbSep3
            // 
            this.TbbSep3.Name = "TbbSep3";
            // 
            // TbbToolTips
            // 
            this.TbbToolTips.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.ToolTips;
            this.TbbToolTips.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbToolTips.Name = "TbbToolTips";
            this.TbbToolTips.CheckOnClick = true;
            this.TbbToolTips.Tag = "ToolTips";
            this.TbbToolTips.ToolTipText = "~Show ToolTips";
            this.TbbToolTips.Click += new System.EventHandler(this.TbbToolTips_Click);
            // 
            // TbbHelp
            // 
            this.TbbHelp.Image = global::Cognex.VisionProUI.Controls.Properties.Resources.Help;
            this.TbbHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TbbHelp.Name = "TbbHelp";
            this.TbbHelp.Tag = "Help";
            this.TbbHelp.ToolTipText = "~Help";
            // 
            // MRecordCollectionDisplay
            // 
            this.MRecordCollectionDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MRecordCollectionDisplay.Location = new System.Drawing.Point(0, 0);
            this.MRecordCollectionDisplay.Name = "MRecordCollectionDisplay";
            this.MRecordCollectionDisplay.SelectedRecordKey = null;
            this.MRecordCollectionDisplay.ShowRecordsDropDown = true;
            this.MRecordCollectionDisplay.Size = new System.Drawing.Size(225, 351);
            this.MRecordCollectionDisplay.Subject = null;
            this.MRecordCollectionDisplay.TabIndex = 4;
            this.MRecordCollectionDisplay.StatusBarEnabled = true;
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.TpgSettings);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(0, 0);
            this.TabControl.MinimumSize = new System.Drawing.Size(100, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(489, 351);
            this.TabControl.TabIndex = 5;
            // 
            // TpgSettings
            // 
            this.TpgSettings.Location = new System.Drawing.Point(4, 22);
            this.TpgSettings.Name = "TpgSettings";
            this.TpgSettings.Size = new System.Drawing.Size(481, 325);
            this.TpgSettings.TabIndex = 0;
            this.TpgSettings.Text = "~Settings";
            // 
            // LblControlState
            // 
            this.LblControlState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LblControlState.AutoSize = true;
            this.LblControlState.BackColor = System.Drawing.Color.Transparent;
            this.LblControlState.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblControlState.Location = new System.Drawing.Point(8, 352);
            this.LblControlState.Name = "LblControlState";
            this.LblControlState.TabIndex = 6;
            this.LblControlState.Text = "~No Tool Attached";
            this.LblControlState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainSplitContainer
            // 
            this.MainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer.FixedPanel = FixedPanel.Panel1;
            this.MainSplitContainer.AutoSize = true;
            this.MainSplitContainer.Name = "MainSplitContainer";
            this.MainSplitContainer.Panel1.Controls.Add(this.TabControl);
            this.MainSplitContainer.Panel1MinSize = 100;
            this.MainSplitContainer.Panel2.Controls.Add(this.MRecordCollectionDisplay);
            this.MainSplitContainer.Size = new System.Drawing.Size(718, 351);
            this.MainSplitContainer.SplitterDistance = 489;
            this.MainSplitContainer.TabIndex = 7;
            // 
            // this
            // 
            this.Controls.Add(this.LblControlState);
            this.Controls.Add(this.MainSplitContainer);
            this.Controls.Add(this.TbrButtons);
            this.Controls.Add(this.SbrStatus);
            this.MinimumSize = new System.Drawing.Size(150, 0);
            this.Name = "ToolEditControlBase";
            this.Size = new System.Drawing.Size(718, 396);
            this.TabControl.ResumeLayout(false);
            this.MainSplitContainer.Panel1.ResumeLayout(false);
            this.MainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).EndInit();
            this.MainSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
