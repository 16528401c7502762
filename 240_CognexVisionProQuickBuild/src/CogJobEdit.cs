/*
 * A toolbar-centred editor control for a QuickBuild job, built on CogToolGroupEditV2. The
 * constructor adds job-level buttons to the inherited toolbar, hides the file and status-bar
 * controls, and loads localized tool tips. When a button is clicked, its Tag string is mapped to a
 * CogJobEditToolbarEventArgs.ToolbarIDs value and raised through ToolbarEvents, so the host reacts
 * instead of this control. The exception is the Scripting button, which opens or creates a script
 * on the subject. SubjectInUseChanged enables or disables the job buttons while the subject is
 * busy, then hands off to the base class.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.ToolGroup.Controls;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// Event destined for the CogJobEdit's ToolbarEvents event.
    /// </summary>
    public class CogJobEditToolbarEventArgs : EventArgs
    {
        /// <summary>
        /// Identifiers carried by ToolbarEvents; tbrButtons_ButtonClick maps thirteen Tag strings
        /// onto values from this list.
        /// </summary>
        public enum ToolbarIDs
        {
            RunButton,
            LocalDisplayButton,
            FloatingDisplayButton,
            FileOpenButton,
            FileSaveButton,
            FileSaveAsButton,
            ResetButton,
            AbortButton,
            ContinuousRunButton,
            AcqFifoButton,
            LivedisplayButton,
            AddCogJobButton,
            ShowPropertyBrowserButton,
            AddUserQueue,
            ShowIOExplorer,
            FloatingResultsButton,
            ResultsAnalysisButton,
            ObjectEditorButton,
            PropertyBrowserButton,
            ToolTipsButton,
            ConfigurationButton,
            ShowToolboxButton,
            ViewButton,
            HelpButton,
            NewButton,
            ClearButton,
            DeleteButton,
            UpButton,
            DownButton,
            SortButton,
            ShowMeHowButton,
            SampleCodeButton,
            OnlineButton,
			Navigator
        }
        
        /// <summary>
        /// Which button raised the event, translated from the button's Tag string.
        /// </summary>
        public readonly ToolbarIDs buttonID;
        /// <summary>
        /// Copied from ToolBarButton.Pushed at click time, so for toggle buttons it reflects the
        /// state after the click.
        /// </summary>
        public readonly bool pushed;

        public CogJobEditToolbarEventArgs(ToolbarIDs button, bool pushed)
        {
            this.buttonID = button;
            this.pushed = pushed;
        }
    }

    /// <summary>
    /// Summary description for CogJobEdit.
    /// </summary>
    public class CogJobEdit : CogToolGroupEditV2
    {
        // Toolbar buttons
        private ToolBarButton tbbAcqFifo;
        /// <summary>
        /// Toggle button tagged "LiveDisplay"; SubjectInUseChanged and ChangeLiveDisplayButtonState
        /// both set its Enabled state.
        /// </summary>
        private ToolBarButton tbbLiveDisplay;

        /// <summary>
        /// Separator placed before the acquisition buttons; it also anchors the insertion of
        /// tbbAcqFifo in the constructor.
        /// </summary>
        private ToolBarButton btnSep1;
        /// <summary>
        /// Separator after the Live Display button; tbbJobConfiguration is inserted right after it.
        /// </summary>
        private ToolBarButton btnSep2;

		private ToolBarButton tbbJobConfiguration;
        private ToolBarButton tbbJobFloatingResults;

        /// <summary>
        /// Not assigned by InitializeComponent, so Dispose must tolerate it being null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public CogJobEdit()
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The icon comes from the toolbar's image list, which InitializeComponent loads from
            // resources. The Tag must match the "JobFloatingResults" case in
            // tbrButtons_ButtonClick, and the toggle style is set here because the designer code
            // leaves it unset.
            tbbJobFloatingResults.ImageIndex = 8;
            tbbJobFloatingResults.Tag = "JobFloatingResults";
            tbbJobFloatingResults.Style = ToolBarButtonStyle.ToggleButton;

            // Each Insert places a button right after an anchor that is already in the collection,
            // so these calls must stay in this order. For example, btnSep1 has to be inserted
            // before it can position tbbAcqFifo. The result after tbbLoop is btnSep1, tbbAcqFifo,
            // tbbLiveDisplay, btnSep2. If an anchor were missing, IndexOf would return -1 and the
            // button would be inserted at index 0.
            tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbLoop) + 1, btnSep1);
            tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(btnSep1) + 1, tbbAcqFifo);
            tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbAcqFifo) + 1, tbbLiveDisplay);
            tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbLiveDisplay) + 1, btnSep2);
            // Placed next to the inherited tool floating-results button, which is hidden below, so
            // the job version takes its spot.
            tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(tbbFloatingResults) + 1, tbbJobFloatingResults);
            tbrButtons.Buttons.Insert(tbrButtons.Buttons.IndexOf(btnSep2) + 1, tbbJobConfiguration);

            // The job editor shows no status bar and no file buttons; tbbFloatingResults stays in
            // the collection but is invisible, and is still exposed through
            // FloatingToolResultsButton.
            sbrStatus.Visible = false;
            tbbOpen.Visible = false;
            tbbSave.Visible = false;
            tbbSaveAs.Visible = false;
            tbbFloatingResults.Visible = false;    // use the Job Floating results button

            // This overrides the ToggleButton style the designer code gives this button, so it
            // fires a click without staying pressed.
            tbbJobConfiguration.Style = ToolBarButtonStyle.PushButton;

            // Tool tips are read from the localized CogResourceKeys strings, one key per button.
            tbbRun.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbRun");
            tbbLocalDisplay.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbLocalDisplay");
            tbbFloatingDisplay.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbFloatingDisplay");
            tbbReset.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbReset");
            tbbLoop.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbLoop");
            tbbJobFloatingResults.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbJobFloatingResults");
            tbbToolbox.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbToolbox");
            tbbObjectEditor.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbObjectEditor");
            tbbToolTips.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbToolTips");
            tbbHelp.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbHelp");

            tbbAcqFifo.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbAcqFifo");
            tbbLiveDisplay.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbLiveDisplay");
            tbbJobConfiguration.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTbbJobConfiguration");

            // The tool tips button takes whatever style the inherited Local Display button has,
            // and it and Help are enabled no matter what the base class set.
            tbbToolTips.Style = tbbLocalDisplay.Style;
            tbbToolTips.Enabled = true;
            tbbHelp.Enabled = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not from a finalizer,
            // then always lets the base class release its own resources.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is called when a toggle button is pressed.
        /// </summary>
        [Description("Event fired when a toggle button is pressed.")]
        public event CogJobEditEventHandler ToolbarEvents;

        /// <summary>
        /// Builds the event arguments only when at least one handler is subscribed, then invokes
        /// the handlers synchronously on the caller's thread.
        /// </summary>
        protected virtual void OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs button, bool pushed)
        {
            if (ToolbarEvents != null)
            {
                CogJobEditToolbarEventArgs ev = new CogJobEditToolbarEventArgs(button, pushed);
                ToolbarEvents(this, ev);
            }
        }

        #region More Properties ////////////////////////////////////////////////

        /// <summary>
        /// Gets the image list used by this control's toolbar.
        /// </summary>
        public ImageList Images
        {
            // The same ImageList that InitializeComponent fills from the imlButtons resource
            // stream, assuming it is the toolbar's list.
            get { return tbrButtons.ImageList; }
        }

        /// <summary>
        /// Passes straight through to the base class's V1 sync-object accessors.
        /// </summary>
        public CogSyncObject ToolSyncObject
        {
            get { return GetV1SyncObject(); }
            set { SetV1SyncObject(value); }
        }

        /// <summary>
        /// Exposes the base class's protected AssertSafe to other code in this assembly.
        /// </summary>
        internal void InternalAssertSafe()
        {
            AssertSafe();
        }

        /// <summary>
        /// Exposes the property provider's queue of loop-safe delegates to this assembly; the base
        /// SubjectInUseChanged flushes queued callbacks.
        /// </summary>
        internal Queue LoopSafeDelegateQueue
        {
            get { return mPropertyProvider.LoopSafeDelegateQueue; }
        }
        #endregion ////////////////////////////////////////////////

        #region Button Methods /////////////////////////////////////////////////

        /// <summary>
        /// Press or release the Local Display button.
        /// </summary>
        /// <param name="pressed">True if should be pressed</param>
        public void LocalDisplay(bool pressed)
        {
            // Calls the base click handler directly instead of going through
            // tbrButtons_ButtonClick, so ToolbarEvents is not raised from here.
            OnLocalDisplayClick(pressed);
        }

        /// <summary>
        /// Press the Floating Display Button
        /// </summary>
        public void FloatingDisplay()
        {
            // Programmatic press, handled by the base class's OnFloatingDisplayClick.
            OnFloatingDisplayClick();
        }

        /// <summary>
        /// Press or release the Floating Results button.
        /// </summary>
        public void FloatingResults(bool pressed)
        {
            // This drives the base tool floating-results behaviour, not the job-level
            // tbbJobFloatingResults button.
            OnFloatingResultsClick(pressed);
        }

        /// <summary>
        /// Press or release the toolbox button.
        /// </summary>
        public void Toolbox(bool pressed)
        {
            // Delegates to the base toolbox handler with the requested pressed state.
            OnToolboxClick(pressed);
        }

        /// <summary>
        /// Press or release the Object Editor button.
        /// </summary>
        public void ObjectEditor(bool pressed)
        {
            // Delegates to the base object-editor handler with the requested pressed state.
            OnObjectEditorClick(pressed);
        }

        /// <summary>
        /// Changes the status of the Live Display button.
        /// </summary>
        public void ChangeLiveDisplayButtonState(bool enable)
        {
            // SubjectInUseChanged can overwrite this value the next time the subject's in-use
            // state changes.
            tbbLiveDisplay.Enabled = enable;
        }
        
        /// <summary>
        /// Returns the live display toolbar button.
        /// </summary>
        public ToolBarButton LiveDisplayButton
        {
            get { return tbbLiveDisplay; }
        }
        
        /// <summary>
        /// Returns the ACQ FIFO toolbar button.
        /// </summary>
        public ToolBarButton AcqFifoButton
        {
            get { return tbbAcqFifo; }
        }

        /// <summary>
        /// Returns the Loop button
        /// </summary>
        public ToolBarButton ContinuousRunButton
        {
            get { return tbbLoop; }
        }

        /// <summary>
        /// Returns the Local Display button
        /// </summary>
        public ToolBarButton LocalDisplayButton
        {
            get { return tbbLocalDisplay; }
        }

        /// <summary>
        /// Returns the job's floating results button.
        /// </summary>
        public ToolBarButton FloatingResultsButton
        {
            // Returns the job-level toggle added in the constructor, not the hidden inherited
            // button.
            get { return tbbJobFloatingResults; }
        }

        /// <summary>
        /// Returns the tool's floating results button.
        /// </summary>
        public ToolBarButton FloatingToolResultsButton
        {
            // The inherited button, hidden in the constructor.
            get { return tbbFloatingResults; }
        }

        /// <summary>
        /// Returns the tool tips button.
        /// </summary>
        public ToolBarButton ToolTipsButton
        {
            get { return tbbToolTips; }
        }

        /// <summary>
        /// Returns the job configuration button.
        /// </summary>
        public ToolBarButton JobConfigurationButton
        {
            get { return tbbJobConfiguration; }
        }

        /// <summary>
        /// Return the object editor button
        /// </summary>
        public ToolBarButton ObjectEditorButton
        {
            get { return tbbObjectEditor; }
        }

        /// <summary>
        /// Return Toolbox button.
        /// </summary>
        public ToolBarButton ToolboxButton
        {
            get { return tbbToolbox; }
        }
        #endregion /////////////////////////////////////////////////

        #region Toolbar Events /////////////////////////////////////////////////

        /// <summary>
        /// Buttons that start work on the subject are disabled while SubjectInUse is true. The Live
        /// Display button is the exception: it is disabled only when not pushed, and a pushed one
        /// is always enabled.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            tbbRun.Enabled = !SubjectInUse;
            tbbReset.Enabled = !SubjectInUse;
            tbbObjectEditor.Enabled = !SubjectInUse;
            tbbJobConfiguration.Enabled = !SubjectInUse;
            tbbAcqFifo.Enabled = !SubjectInUse;

            if (!tbbLiveDisplay.Pushed)
                tbbLiveDisplay.Enabled = !SubjectInUse;
            else
                tbbLiveDisplay.Enabled = true;

            // The base class will dump all the queued callbacks
            // and enable Run button, so it is imperative that this
            // one is called last in order to ensure proper sequence
            // of events, etc.
            base.SubjectInUseChanged();
        }

        /// <summary>
        /// The Tag string selects the case, and each listed case forwards the button's current
        /// Pushed state to ToolbarEvents. Tags must match exactly; any tag not listed, other than
        /// "Scripting", ends up in the default branch.
        /// </summary>
        protected override void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            switch (e.Button.Tag.ToString())
            {
                case "Run":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.RunButton, e.Button.Pushed);
                    break;
                case "LocalDisplay":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.LocalDisplayButton, e.Button.Pushed);
                    break;
                case "FloatingDisplay":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.FloatingDisplayButton, e.Button.Pushed);
                    break;
                case "Reset":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.ResetButton, e.Button.Pushed);
                    break;
                case "Loop":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.ContinuousRunButton, e.Button.Pushed);
                    break;
                case "AcqFifo":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.AcqFifoButton, e.Button.Pushed);
                    break;
                case "LiveDisplay":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.LivedisplayButton, e.Button.Pushed);
                    break;
                case "JobFloatingResults":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.FloatingResultsButton, e.Button.Pushed);
                    break;
                case "JobConfiguration":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.ConfigurationButton, e.Button.Pushed);
                    break;
                case "Toolbox":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.ShowToolboxButton, e.Button.Pushed);
                    break;
                case "ObjectEditor":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.ObjectEditorButton, e.Button.Pushed);
                    break;
                case "ToolTips":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.ToolTipsButton, e.Button.Pushed);
                    break;
                case "Help":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.HelpButton, e.Button.Pushed);
                    break;
                case "Scripting":
                    // Assumes Subject is a CogUserTool. An existing script is opened for editing
                    // directly; otherwise a new language menu is built on every click.
                    if (((CogUserTool)Subject).Script != null)
                    {
                        ((CogUserTool)Subject).EditExistingScript();
                    }
                    else
                    {
                        // Menu captions come from localized resource keys; each item's handler
                        // creates the script in its language and then opens it.
                        MenuItem miNewCSharp = new MenuItem(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMenuCSScript"));
                        MenuItem miNewVisualBasic = new MenuItem(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMenuVBScript"));
                        ContextMenu contextMenu = new ContextMenu(new MenuItem[]
                        {
                            miNewCSharp, 
                            miNewVisualBasic
                        });
                        miNewCSharp.Click += new EventHandler(miCSharp_Click);
                        miNewVisualBasic.Click += new EventHandler(miVB_Click);
                        // The menu opens just below the clicked button's bottom-left corner, in
                        // the coordinates of the toolbar that owns the button.
                        contextMenu.Show((Control)e.Button.Parent,
                            new Point(e.Button.Rectangle.Left, e.Button.Rectangle.Bottom));
                    }
                    break;
                default:
                    // Unrecognized tags are reported to the user instead of being silently
                    // ignored.
                    displayMessage("Detected unknown button type. Button tag = " + e.Button.Tag.ToString());
                    break;
            }
        }

        /// <summary>
        /// Creates a C# script on the subject, then opens it in the editor in the same step.
        /// </summary>
        private void miCSharp_Click(object sender, EventArgs e)
        {
            ((CogUserTool)Subject).CreateNewScript(CogScriptLanguageConstants.CSharp);
            ((CogUserTool)Subject).EditExistingScript();
        }
        
        /// <summary>
        /// Visual Basic counterpart of miCSharp_Click, with the same create-then-edit order.
        /// </summary>
        private void miVB_Click(object sender, EventArgs e)
        {
            ((CogUserTool)Subject).CreateNewScript(CogScriptLanguageConstants.VisualBasic);
            ((CogUserTool)Subject).EditExistingScript();
        }
        
        /// <summary>
        /// The message box is owned by this control and titled "CogJob".
        /// </summary>
        private void displayMessage(string msg)
        {
            MessageBox.Show(this, msg, "CogJob");
        }
        #endregion Toolbar Events /////////////////////////////////////////////////

        #region Event Handlers
        /// <summary>
        /// Nested delegate type used by ToolbarEvents; handlers receive this control as sender.
        /// </summary>
        public delegate void CogJobEditEventHandler(object sender, CogJobEditToolbarEventArgs args);
        #endregion Event Handlers

        #region Component Designer generated code ////////////////////////////////
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogJobEdit));
            this.tbbAcqFifo = new System.Windows.Forms.ToolBarButton();
            this.tbbLiveDisplay = new System.Windows.Forms.ToolBarButton();
            this.btnSep1 = new System.Windows.Forms.ToolBarButton();
            this.btnSep2 = new System.Windows.Forms.ToolBarButton();
            this.tbbJobFloatingResults = new System.Windows.Forms.ToolBarButton();
            this.tbbJobConfiguration = new System.Windows.Forms.ToolBarButton();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tbbLoop
            // 
            resources.ApplyResources(this.tbbLoop, "tbbLoop");
            // 
            // tbbObjectEditor
            // 
            resources.ApplyResources(this.tbbObjectEditor, "tbbObjectEditor");
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            this.imlButtons.Images.SetKeyName(0, "");
            this.imlButtons.Images.SetKeyName(1, "");
            this.imlButtons.Images.SetKeyName(2, "");
            this.imlButtons.Images.SetKeyName(3, "");
            this.imlButtons.Images.SetKeyName(4, "");
            this.imlButtons.Images.SetKeyName(5, "");
            this.imlButtons.Images.SetKeyName(6, "");
            this.imlButtons.Images.SetKeyName(7, "");
            this.imlButtons.Images.SetKeyName(8, "");
            this.imlButtons.Images.SetKeyName(9, "");
            this.imlButtons.Images.SetKeyName(10, "");
            this.imlButtons.Images.SetKeyName(11, "");
            this.imlButtons.Images.SetKeyName(12, "");
            this.imlButtons.Images.SetKeyName(13, "");
            this.imlButtons.Images.SetKeyName(14, "");
            this.imlButtons.Images.SetKeyName(15, "");
            this.imlButtons.Images.SetKeyName(16, "");
            this.imlButtons.Images.SetKeyName(17, "");
            // 
            // tbbFloatingResults
            // 
            resources.ApplyResources(this.tbbFloatingResults, "tbbFloatingResults");
            // 
            // tbbAcqFifo
            // 
            this.tbbAcqFifo.Name = "tbbAcqFifo";
            this.tbbAcqFifo.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbAcqFifo.Tag = "AcqFifo";
            // 
            // tbbLiveDisplay
            // 
            this.tbbLiveDisplay.Name = "tbbLiveDisplay";
            this.tbbLiveDisplay.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbLiveDisplay.Tag = "LiveDisplay";
            // 
            // btnSep1
            // 
            this.btnSep1.Name = "btnSep1";
            this.btnSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnSep2
            // 
            this.btnSep2.Name = "btnSep2";
            this.btnSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbJobFloatingResults
            // 
            this.tbbJobFloatingResults.Name = "tbbJobFloatingResults";
            // 
            // tbbJobConfiguration
            // 
            this.tbbJobConfiguration.Name = "tbbJobConfiguration";
            this.tbbJobConfiguration.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbJobConfiguration.Tag = "JobConfiguration";
            // 
            // CogJobEdit
            // 
            this.Name = "CogJobEdit";
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
