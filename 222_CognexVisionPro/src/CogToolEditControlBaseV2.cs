using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Base of the tool edit controls: a tool bar (run, electric, open, save, save as, reset,
    /// floating results, tool tips, help), the tab control that the derived control fills, a
    /// records display showing the tool's current or last-run record, and a status bar with the
    /// tool's run status and times.
    /// </summary>
    [ToolboxItem(false)]
    public class CogToolEditControlBaseV2 : CogEditControlBaseV2
    {
        #region Controls

        protected ToolBar tbrButtons;
        protected ImageList imlButtons;
        protected ToolBarButton tbbRun;
        protected ToolBarButton tbbElectric;
        protected ToolBarButton tbbLocalDisplay;
        protected ToolBarButton tbbFloatingDisplay;
        protected ToolBarButton tbbOpen;
        protected ToolBarButton tbbSave;
        protected ToolBarButton tbbSaveAs;
        protected ToolBarButton tbbReset;
        protected ToolBarButton tbbFloatingResults;
        protected ToolBarButton tbbToolTips;
        protected ToolBarButton tbbHelp;
        protected TabControl tabControl;
        protected SplitContainer mainSplitContainer;
        protected TabPage tpgSettings;
        protected CogRecordsDisplay mCogRecordsDisplay;
        protected Label lblControlState;
        protected StatusBar sbrStatus;
        protected StatusBarPanel sbpIcon;
        protected StatusBarPanel sbpStatusCode;
        protected StatusBarPanel sbpStatusMessage;
        protected StatusBarPanel sbpProcessingTime;
        protected StatusBarPanel sbpTotalTime;

        #endregion

        private readonly bool mHasFloatingResults;
        private Form mFloatingResultsForm;
        private readonly List<CogRecordsDisplay> mFloatingDisplays = new List<CogRecordsDisplay>();
        private string mFilename = "";
        private Type mFormatterType = typeof(BinaryFormatter);
        private ICogTool mTool;

        /// <summary>
        /// Raised when a shape in the records display is clicked.
        /// </summary>
        public event CogShapeEventHandler ShapeClick;

        public event EventHandler FilenameChanged;

        public CogToolEditControlBaseV2() : this(false)
        {
        }

        public CogToolEditControlBaseV2(bool hasFloatingResults) : base(false, false)
        {
            mHasFloatingResults = hasFloatingResults;
            InitializeComponent();
            ElectricDelegate = new MethodInvoker(ElectricRunMethod);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            imlButtons = new ImageList();
            tbrButtons = new ToolBar();
            tbbRun = new ToolBarButton();
            tbbElectric = new ToolBarButton();
            tbbLocalDisplay = new ToolBarButton();
            tbbFloatingDisplay = new ToolBarButton();
            tbbOpen = new ToolBarButton();
            tbbSave = new ToolBarButton();
            tbbSaveAs = new ToolBarButton();
            tbbReset = new ToolBarButton();
            tbbFloatingResults = new ToolBarButton();
            tbbToolTips = new ToolBarButton();
            tbbHelp = new ToolBarButton();
            tabControl = new TabControl();
            mainSplitContainer = new SplitContainer();
            tpgSettings = new TabPage();
            mCogRecordsDisplay = new CogRecordsDisplay();
            lblControlState = new Label();
            sbrStatus = new StatusBar();
            sbpIcon = new StatusBarPanel();
            sbpStatusCode = new StatusBarPanel();
            sbpStatusMessage = new StatusBarPanel();
            sbpProcessingTime = new StatusBarPanel();
            sbpTotalTime = new StatusBarPanel();

            tbbElectric.Style = ToolBarButtonStyle.ToggleButton;
            tbbLocalDisplay.Style = ToolBarButtonStyle.ToggleButton;
            tbbLocalDisplay.Pushed = true;
            tbbFloatingResults.Style = ToolBarButtonStyle.ToggleButton;
            tbbFloatingResults.Visible = mHasFloatingResults;
            tbbToolTips.Style = ToolBarButtonStyle.ToggleButton;
            tbbToolTips.Pushed = true;
            tbbRun.ToolTipText = "Run";
            tbbElectric.ToolTipText = "Electric";
            tbbLocalDisplay.ToolTipText = "Display";
            tbbFloatingDisplay.ToolTipText = "Floating Display";
            tbbOpen.ToolTipText = "Open";
            tbbSave.ToolTipText = "Save";
            tbbSaveAs.ToolTipText = "Save As";
            tbbReset.ToolTipText = "Reset";
            tbbFloatingResults.ToolTipText = "Floating Results";
            tbbToolTips.ToolTipText = "Tool Tips";
            tbbHelp.ToolTipText = "Help";
            tbrButtons.Appearance = ToolBarAppearance.Flat;
            tbrButtons.ImageList = imlButtons;
            tbrButtons.ShowToolTips = true;
            tbrButtons.Dock = DockStyle.Top;
            tbrButtons.Buttons.AddRange(new ToolBarButton[] { tbbRun, tbbElectric, tbbLocalDisplay, tbbFloatingDisplay, tbbOpen, tbbSave, tbbSaveAs, tbbReset, tbbFloatingResults, tbbToolTips, tbbHelp });
            tbrButtons.ButtonClick += new ToolBarButtonClickEventHandler(tbrButtons_ButtonClick);

            sbpIcon.AutoSize = StatusBarPanelAutoSize.Contents;
            sbpStatusMessage.AutoSize = StatusBarPanelAutoSize.Spring;
            sbrStatus.ShowPanels = true;
            sbrStatus.Dock = DockStyle.Bottom;
            sbrStatus.Panels.AddRange(new StatusBarPanel[] { sbpIcon, sbpStatusCode, sbpStatusMessage, sbpProcessingTime, sbpTotalTime });

            lblControlState.Dock = DockStyle.Top;
            lblControlState.Visible = false;

            tpgSettings.Text = "Settings";
            tabControl.Controls.Add(tpgSettings);
            tabControl.Dock = DockStyle.Fill;
            mCogRecordsDisplay.Dock = DockStyle.Fill;
            mCogRecordsDisplay.Size = new Size(255, 354);
            mCogRecordsDisplay.ShapeClick += new CogShapeEventHandler(mCogRecordsDisplay_ShapeClick);
            // the settings tabs on the left, the records display on the right (hidden with the local display)
            mainSplitContainer.Dock = DockStyle.Fill;
            mainSplitContainer.Size = new Size(600, 354);
            mainSplitContainer.SplitterDistance = 340;
            mainSplitContainer.FixedPanel = FixedPanel.Panel2;
            mainSplitContainer.Panel1.Controls.Add(tabControl);
            mainSplitContainer.Panel2.Controls.Add(mCogRecordsDisplay);

            Controls.Add(mainSplitContainer);
            Controls.Add(lblControlState);
            Controls.Add(tbrButtons);
            Controls.Add(sbrStatus);
            Size = new Size(600, 420);
            ResumeLayout(false);
        }

        #region Subject

        protected override void OnSubjectChanging(EventArgs e)
        {
            if (mTool != null)
            {
                mTool.Ran -= new EventHandler(Tool_Ran);
                mTool.Running -= new EventHandler(Tool_Running);
            }
            base.OnSubjectChanging(e);
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            mTool = GetSubject() as ICogTool;
            if (mTool != null)
            {
                mTool.Ran += new EventHandler(Tool_Ran);
                mTool.Running += new EventHandler(Tool_Running);
            }
            tbbRun.Enabled = mTool != null && !SubjectInUse;
            OnProtectedChanged(Cognex.VisionPro.Implementation.Internal.CogGuiProtectUtils.IsProtected(mTool));
            UpdateStatusBar();
            ToolRecordsUpdated(true, true);
            if (mFloatingResultsForm != null)
                InitializeFloatingResults();
        }

        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            tbbRun.Enabled = GetSubject() is ICogTool && !SubjectInUse;
            tbbOpen.Enabled = tbbReset.Enabled = !SubjectInUse;
        }

        private ICogRecord mCurrentRecord;
        private ICogRecord mLastRunRecord;

        /// <summary>Raised after the tool's current record was made anew (a new subject, a run).</summary>
        public event EventHandler CurrentRecordChanged;

        /// <summary>Raised after the record of the tool's last run was made anew (a new subject, a run).</summary>
        public event EventHandler LastRunRecordChanged;

        /// <summary>
        /// The tool's current record (for the display before a run), as last made; null without a tool.
        /// </summary>
        protected internal ICogRecord CurrentRecord
        {
            get { return mCurrentRecord; }
        }

        /// <summary>
        /// The record of the tool's last run, as last made; null without a tool.
        /// </summary>
        protected internal ICogRecord LastRunRecord
        {
            get { return mLastRunRecord; }
        }

        /// <summary>
        /// Called when the tool's current or last-run record changed (after a run, after a new
        /// subject): makes the records anew, tells the listeners, and shows them in the displays.
        /// </summary>
        protected virtual void ToolRecordsUpdated(bool currentRecordUpdated, bool lastRunRecordUpdated)
        {
            if (currentRecordUpdated)
            {
                mCurrentRecord = mTool == null ? null : mTool.CreateCurrentRecord();
                if (CurrentRecordChanged != null)
                    CurrentRecordChanged(this, EventArgs.Empty);
            }
            if (lastRunRecordUpdated)
            {
                mLastRunRecord = mTool == null ? null : mTool.CreateLastRunRecord();
                if (LastRunRecordChanged != null)
                    LastRunRecordChanged(this, EventArgs.Empty);
            }
            PushRecordsToDisplays();
        }

        /// <summary>
        /// Shows the last-run record, or the current record before the first run, in the records
        /// display.
        /// </summary>
        protected void PushRecordsToDisplays()
        {
            if (mTool == null)
            {
                mCogRecordsDisplay.Subject = null;
                foreach (CogRecordsDisplay display in mFloatingDisplays)
                    display.Subject = null;
                return;
            }
            ICogRecord record = mTool.RunStatus != null ? LastRunRecord : null;
            mCogRecordsDisplay.Subject = record ?? CurrentRecord;
            foreach (CogRecordsDisplay display in mFloatingDisplays)
                display.Subject = mCogRecordsDisplay.Subject;
        }

        private void Tool_Running(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(Tool_Running), new object[] { sender, e });
                return;
            }
            sbpStatusMessage.Text = "";
        }

        private void Tool_Ran(object sender, EventArgs e)
        {
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(Tool_Ran), new object[] { sender, e });
                return;
            }
            UpdateStatusBar();
            ToolRecordsUpdated(true, true);
        }

        private void UpdateStatusBar()
        {
            ICogRunStatus status = mTool == null ? null : mTool.RunStatus;
            if (status == null)
            {
                sbpStatusCode.Text = sbpStatusMessage.Text = sbpProcessingTime.Text = sbpTotalTime.Text = "";
                return;
            }
            sbpStatusCode.Text = status.Result.ToString();
            sbpStatusMessage.Text = status.Message ?? "";
            sbpProcessingTime.Text = status.ProcessingTime.ToString("0.000") + " ms";
            sbpTotalTime.Text = status.TotalTime.ToString("0.000") + " ms";
        }

        #endregion

        #region Tool bar

        protected virtual void tbrButtons_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == tbbRun) OnRunClick();
            else if (e.Button == tbbElectric) OnElectricClick(tbbElectric.Pushed);
            else if (e.Button == tbbLocalDisplay) OnLocalDisplayClick(tbbLocalDisplay.Pushed);
            else if (e.Button == tbbFloatingDisplay) OnFloatingDisplayClick();
            else if (e.Button == tbbOpen) OnOpenClick();
            else if (e.Button == tbbSave) OnSaveClick();
            else if (e.Button == tbbSaveAs) OnSaveAsClick();
            else if (e.Button == tbbReset) OnResetClick();
            else if (e.Button == tbbFloatingResults) OnFloatingResultsClick(tbbFloatingResults.Pushed);
            else if (e.Button == tbbToolTips) OnToolTipsClick(tbbToolTips.Pushed);
            else if (e.Button == tbbHelp) OnHelpClick();
        }

        /// <summary>Shows or hides the records display beside the settings.</summary>
        protected virtual void OnLocalDisplayClick(bool pressed)
        {
            tbbLocalDisplay.Pushed = pressed;
            mainSplitContainer.Panel2Collapsed = !pressed;
        }

        /// <summary>Whether the records display beside the settings is shown (as the display button sets it).</summary>
        [DefaultValue(true)]
        public bool LocalDisplayVisible
        {
            get { return tbbLocalDisplay.Pushed; }
            set { OnLocalDisplayClick(value); }
        }

        protected virtual void OnFloatingDisplayClick()
        {
            OpenFloatingDisplay();
        }

        protected virtual void OnRunClick()
        {
            if (mTool != null)
                mTool.Run();
        }

        protected virtual void OnElectricClick(bool pressed)
        {
            ShowElectricIndicators = pressed;
        }

        /// <summary>
        /// Runs the tool after an electric control changed a value.
        /// </summary>
        protected virtual void ElectricRunMethod()
        {
            if (mTool != null && !SubjectInUse)
                mTool.Run();
        }

        protected virtual void OnToolTipsClick(bool pressed)
        {
            ShowToolTips = pressed;
        }

        protected virtual void OnHelpClick()
        {
            ShowBrowsigatorHelp(GetType().Name, null, null, null);
        }

        /// <summary>
        /// Opens the help file (under %VPRO_ROOT%\Doc\culture or \Doc\en) at the topic; tells the
        /// user when no help file is found.
        /// </summary>
        protected void ShowBrowsigatorHelp(string controlName, string key, string helpFileName, string topic)
        {
            if (string.IsNullOrEmpty(helpFileName))
                helpFileName = "VisionPro.NET.chm";
            string root = Environment.GetEnvironmentVariable("VPRO_ROOT");
            if (root != null)
            {
                foreach (string culture in new string[] { Thread.CurrentThread.CurrentUICulture.Name, "en" })
                {
                    string file = Path.Combine(Path.Combine(Path.Combine(root, "Doc"), culture), helpFileName);
                    if (File.Exists(file))
                    {
                        if (string.IsNullOrEmpty(topic))
                            Help.ShowHelp(this, file, HelpNavigator.KeywordIndex, key ?? controlName);
                        else
                            Help.ShowHelp(this, file, HelpNavigator.Topic, topic);
                        return;
                    }
                }
            }
            MessageBox.Show(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkShowHlpGiveUp"),
                CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkShowHlpUnableDsp"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Files

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Filename
        {
            get { return mFilename; }
        }

        private void SetFilename(string value)
        {
            if (value != mFilename)
            {
                mFilename = value;
                if (FilenameChanged != null)
                    FilenameChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads a subject from the file (written with the binary formatter).
        /// </summary>
        protected virtual object OnLoadSubject(string filename)
        {
            using (FileStream stream = File.OpenRead(filename))
                return new BinaryFormatter().Deserialize(stream);
        }

        /// <summary>
        /// Writes the subject to the file with the given formatter.
        /// </summary>
        protected virtual void OnSaveSubject(object subject, string path, Type formatterType, CogSerializationOptionsConstants serializationOptions)
        {
            IFormatter formatter = (IFormatter)Activator.CreateInstance(formatterType ?? typeof(BinaryFormatter));
            using (FileStream stream = File.Create(path))
                formatter.Serialize(stream, subject);
        }

        /// <summary>
        /// A new subject of the type for a reset.
        /// </summary>
        protected virtual object OnResetSubject(Type subjectType)
        {
            return Activator.CreateInstance(subjectType);
        }

        private void OnOpenClick()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "VisionPro files (*.vpp)|*.vpp|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                object subject;
                try
                {
                    subject = OnLoadSubject(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkInvalidFile"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                SetSubject(subject, CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Persistence);
                SetFilename(dialog.FileName);
            }
        }

        /// <summary>The tool being edited; null when the subject is not a tool.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICogTool Tool
        {
            get { return mTool; }
        }

        /// <summary>The formatter the subject is saved with.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type FormatterType
        {
            get { return mFormatterType; }
            set { mFormatterType = value ?? typeof(BinaryFormatter); }
        }

        /// <summary>Called with the tool's protection state when a subject comes in.</summary>
        protected virtual void OnProtectedChanged(bool isProtected)
        {
        }

        /// <summary>Asks for a file to save to; on OK it becomes the Filename.</summary>
        protected bool BrowseToFile(SaveFileDialog dialog)
        {
            dialog.Filter = "VisionPro files (*.vpp)|*.vpp|All files (*.*)|*.*";
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return false;
            SetFilename(dialog.FileName);
            return true;
        }

        /// <summary>Saves the subject without its results and images (to Filename, or a file asked for).</summary>
        protected virtual void OnSaveMinimumToolClick()
        {
            if (mFilename.Length == 0)
                OnSaveMinimumToolAsClick();
            else
                Save(mFilename, CogSerializationOptionsConstants.Minimum);
        }

        protected virtual void OnSaveMinimumToolAsClick()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                if (BrowseToFile(dialog))
                    Save(dialog.FileName, CogSerializationOptionsConstants.Minimum);
            }
        }

        /// <summary>The least width the control takes (its minimum size's width by default).</summary>
        protected virtual int BoundsCoreMinWidth()
        {
            return MinimumSize.Width;
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.Width) != 0)
                width = Math.Max(width, BoundsCoreMinWidth());
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected virtual void OnSaveClick()
        {
            if (mFilename.Length == 0)
            {
                OnSaveAsClick();
                return;
            }
            Save(mFilename);
        }

        protected virtual void OnSaveAsClick()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "VisionPro files (*.vpp)|*.vpp|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK && Save(dialog.FileName))
                    SetFilename(dialog.FileName);
            }
        }

        private bool Save(string path)
        {
            return Save(path, CogSerializationOptionsConstants.All);
        }

        private bool Save(string path, CogSerializationOptionsConstants options)
        {
            try
            {
                OnSaveSubject(GetSubject(), path, mFormatterType, options);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkSaveError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void OnResetClick()
        {
            object subject = GetSubject();
            if (subject == null)
                return;
            SetSubject(OnResetSubject(subject.GetType()), CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Reset);
            SetFilename("");
        }

        #endregion

        #region Floating results

        /// <summary>
        /// The control shown in the floating results window; null when the tool has none.
        /// </summary>
        protected virtual Control CreateFloatingResultsControl()
        {
            return null;
        }

        /// <summary>
        /// Gives the floating results control its subject.
        /// </summary>
        protected virtual void InitializeFloatingResults()
        {
        }

        protected virtual void OnFloatingResultsOpened(Control resultsControl)
        {
        }

        protected virtual void OnFloatingResultsClosed(Control resultsControl)
        {
        }

        /// <summary>
        /// The control in the floating results window; null while the window is closed.
        /// </summary>
        protected Control FloatingResultsControl
        {
            get { return mFloatingResultsForm == null || mFloatingResultsForm.Controls.Count == 0 ? null : mFloatingResultsForm.Controls[0]; }
        }

        /// <summary>
        /// Opens another window with a records display of the tool's records (kept up to date until it closes).
        /// </summary>
        protected void OpenFloatingDisplay()
        {
            CogRecordsDisplay display = new CogRecordsDisplay();
            display.Dock = DockStyle.Fill;
            display.Subject = mCogRecordsDisplay.Subject;
            Form form = new Form();
            form.Text = tbbFloatingDisplay.ToolTipText;
            form.Size = new Size(400, 400);
            form.Controls.Add(display);
            mFloatingDisplays.Add(display);
            form.FormClosed += delegate { mFloatingDisplays.Remove(display); };
            form.Show(this);
        }

        /// <summary>
        /// Gives the open floating results control (an edit control) its subject.
        /// </summary>
        protected void SetFloatingResultsSubject(object subject)
        {
            CogEditControlBaseV2 edit = FloatingResultsControl as CogEditControlBaseV2;
            if (edit != null)
                edit.SetSubjectAndInitialize(subject);
        }

        protected virtual void OnFloatingResultsClick(bool pressed)
        {
            tbbFloatingResults.Pushed = pressed;
            if (pressed && mFloatingResultsForm == null)
            {
                Control results = CreateFloatingResultsControl();
                if (results == null)
                {
                    tbbFloatingResults.Pushed = false;
                    return;
                }
                mFloatingResultsForm = new Form();
                mFloatingResultsForm.Text = tbbFloatingResults.ToolTipText;
                mFloatingResultsForm.Size = new Size(400, 300);
                results.Dock = DockStyle.Fill;
                mFloatingResultsForm.Controls.Add(results);
                mFloatingResultsForm.FormClosed += delegate
                {
                    Control closed = results;
                    mFloatingResultsForm = null;
                    tbbFloatingResults.Pushed = false;
                    OnFloatingResultsClosed(closed);
                };
                OnFloatingResultsOpened(results);
                InitializeFloatingResults();
                mFloatingResultsForm.Show(this);
            }
            else if (!pressed && mFloatingResultsForm != null)
            {
                mFloatingResultsForm.Close();
            }
        }

        #endregion

        /// <summary>
        /// Raises ShapeClick for a click on a shape of the records display.
        /// </summary>
        protected virtual void OnShapeClick(object sender, CogShapeEventArgs e)
        {
            if (ShapeClick != null)
                ShapeClick(this, e);
        }

        private void mCogRecordsDisplay_ShapeClick(object sender, CogShapeEventArgs e)
        {
            OnShapeClick(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mTool != null)
                {
                    mTool.Ran -= new EventHandler(Tool_Ran);
                    mTool.Running -= new EventHandler(Tool_Running);
                }
                if (mFloatingResultsForm != null)
                    mFloatingResultsForm.Close();
            }
            base.Dispose(disposing);
        }
    }
}
