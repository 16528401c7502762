using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// The OCR auto-tune window opened from the OCRMax dialog and the EasyBuilder OCRMax tools:
    /// the auto-tune pages (AutoTuneControl) under a tool bar of their file, image and region
    /// commands. Closing it with OK ends the session keeping the tuned settings and font; any
    /// other close ends it discarding them. In temporary mode (the basic tool) only the records
    /// page is shown.
    /// </summary>
    public class AutoTuneDialog : Form
    {
        private readonly AutoTuneControl mAutoTuneControl;
        private readonly ToolStripButton mRegionButton;

        public AutoTuneDialog(bool tempMode)
        {
            mAutoTuneControl = new AutoTuneControl { Dock = DockStyle.Fill };
            if (tempMode)
                mAutoTuneControl.ConfigureForOcrMaxBasicTool();

            var toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            Bind(toolStrip, "Reset", mAutoTuneControl.Reset);
            Bind(toolStrip, "Import", mAutoTuneControl.Import);
            Bind(toolStrip, "Export", mAutoTuneControl.Export);
            toolStrip.Items.Add(new ToolStripSeparator());
            mRegionButton = new ToolStripButton(InSightDisplay.Region) { Enabled = false };
            mRegionButton.Click += (sender, e) => { if (EditRegionFunc != null) EditRegionFunc(); };
            toolStrip.Items.Add(mRegionButton);
            toolStrip.Items.Add(new ToolStripSeparator());
            Bind(toolStrip, InSightDisplay.PlayFirst, mAutoTuneControl.PlayFirst);
            Bind(toolStrip, InSightDisplay.PlayPrevious, mAutoTuneControl.PlayPrevious);
            Bind(toolStrip, InSightDisplay.PlayNext, mAutoTuneControl.PlayNext);
            Bind(toolStrip, InSightDisplay.PlayLast, mAutoTuneControl.PlayLast);
            Bind(toolStrip, "Live", mAutoTuneControl.LiveAcquire);
            Bind(toolStrip, "Open Image", mAutoTuneControl.OpenImage);

            var okCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel { Dock = DockStyle.Bottom };
            Controls.Add(mAutoTuneControl);
            Controls.Add(okCancel);
            Controls.Add(toolStrip);

            Text = InSightDisplay.OcrMaxAutoTuneButton;
            ShowInTaskbar = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(640, 520);
        }

        public SolmetorInSight InSight
        {
            get { return mAutoTuneControl.InSight; }
            set { mAutoTuneControl.InSight = value; }
        }

        public SolmetorInSightDisplay Display
        {
            get { return mAutoTuneControl.Display; }
            set { mAutoTuneControl.Display = value; }
        }

        public SolmetorCellLocation CellLocation
        {
            get { return mAutoTuneControl.CellLocation; }
            set { mAutoTuneControl.CellLocation = value; }
        }

        public bool ReadOnlyFont
        {
            get { return mAutoTuneControl.ReadOnlyFont; }
            set { mAutoTuneControl.ReadOnlyFont = value; }
        }

        public ISolmetorOcrMaxExpressionEditor ExpressionEditor
        {
            get { return mAutoTuneControl.ExpressionEditor; }
            set { mAutoTuneControl.ExpressionEditor = value; }
        }

        /// <summary>Edits the inspection region; run by the region button.</summary>
        public Action EditRegionFunc { get; set; }

        public bool EditRegionEnable
        {
            get { return mRegionButton.Enabled; }
            set { mRegionButton.Enabled = value; }
        }

        public string LastAutoSaveSession
        {
            get { return mAutoTuneControl.LastAutoSaveSession; }
            set { mAutoTuneControl.LastAutoSaveSession = value; }
        }

        public event EventHandler ProcessArgumentUpdatesEvent
        {
            add { mAutoTuneControl.ProcessArgumentUpdatesEvent += value; }
            remove { mAutoTuneControl.ProcessArgumentUpdatesEvent -= value; }
        }

        public event SolmetorOcrMaxAutoTune.AutoTuneSessionClosedHandler AutoTuneSessionClosed
        {
            add { mAutoTuneControl.AutoTuneSessionClosed += value; }
            remove { mAutoTuneControl.AutoTuneSessionClosed -= value; }
        }

        public event EventHandler<AutoTuneManualSegmentActiveChangedEventArgs> ManualSegmentActiveChanged
        {
            add { mAutoTuneControl.ManualSegmentActiveChanged += value; }
            remove { mAutoTuneControl.ManualSegmentActiveChanged -= value; }
        }

        public void Initialize(string expression)
        {
            mAutoTuneControl.Initialize(expression);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                if (mAutoTuneControl.SessionActive)
                {
                    bool accept = DialogResult == DialogResult.OK;
                    mAutoTuneControl.ExitSession(accept, accept);
                }
            }
            catch (SolmetorCommunicationException)
            {
                // the connection is gone: nothing to end on the sensor
            }
            catch (Exception ex)
            {
                SolmetorMessageBox.Show(ex.Message, InSightDisplay.ErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
            base.OnFormClosed(e);
        }

        private static void Bind(ToolStrip toolStrip, string text, SolmetorAction action)
        {
            var button = new ToolStripButton(text);
            toolStrip.Items.Add(button);
            action.Bind(button, "Enabled", "Click");
        }
    }
}
