/*
 * Hosts the auto-tune panel of an OCR tool. The user types a training string and presses the
 * auto-tune button (or Return), or opens the records dialog. Each button click first rebuilds a
 * pair of controllers bound to the system's InSight connection, its display and the tool's OCR
 * location. It then disables the surrounding form panes and hides graphics, runs the operation,
 * and restores both in a finally block. Font changes reported by the train controller are
 * re-raised through FontModified, and the view members supply message boxes, progress and modal
 * dialogs, and the wait cursor to the controllers.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Controls;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal.OcrMax;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.Controls.Display.EZBuilder;
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Tools
{
	/// <summary>
	/// OcrMaxBasic auto training control
	/// </summary>
	public class OcrMaxBasicAutoTuneControl : UserControl, IOcrMaxAutoTuneTrainView, IAutoTuneView
    {
        /// <summary>
        /// Null until the first button click, then replaced on every click by
        /// InitializeControllers; its FontModified handler is detached before each replacement and
        /// in Dispose.
        /// </summary>
        private AutoTuneTrainController mAutoTuneTrainController;
        /// <summary>
        /// Also replaced on every click; its AutoTune object is handed to the train controller, so
        /// both controllers work on one shared auto-tune instance.
        /// </summary>
        private AutoTuneController mAutoTuneController;
        /// <summary>
        /// Passed to AutoTuneController.Initialize each time the controllers are rebuilt, so every
        /// session starts from this same expression.
        /// </summary>
        private readonly string mOcrMaxExpression;
        private readonly OCRMaxBasic mOcrMaxBasicTool;
        private readonly EasyBuilderTool mEasyBuilderTool;
        private readonly EasyBuilderSystem mEasyBuilderSystem;

        private IContainer components;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private TableLayoutPanel tableLayoutPanel1;
        private Cognex.Controls.Label labelTrainString;
        private Cognex.InSight.Controls.UI.Button buttonAutoTune;
        private Cognex.InSight.Controls.UI.Button buttonRecords;
        private ScrollPanel scrollPanel;
        private EZTextBox textBoxTrainString;

        /// <summary>
        /// Re-raised with the train controller as sender, so subscribers stay attached to this
        /// control while the controllers underneath are swapped.
        /// </summary>
        public event EventHandler FontModified;

		/// <summary>
		/// constructor.
		/// </summary>
		public OcrMaxBasicAutoTuneControl(OCRMaxBasic ocrMaxBasicTool, EasyBuilderTool ezBuilderTool, EasyBuilderSystem ezBuilderSystem, string expression)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                mOcrMaxBasicTool = ocrMaxBasicTool;
                mEasyBuilderTool = ezBuilderTool;
                mEasyBuilderSystem = ezBuilderSystem;
                mOcrMaxExpression = expression;

                // The online state is read only once, here; the text box and both buttons stay
                // enabled or disabled as set now, whatever the state does later.
                var disableControls = (mEasyBuilderSystem.InSightState == SolmetorInSightState.Online);
                textBoxTrainString.Enabled = !disableControls;
                buttonAutoTune.Enabled = !disableControls;
                buttonRecords.Enabled = !disableControls;

                // remove border from scroll panel
                scrollPanel.PanelElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            }
        }
		
        /// <summary>
        /// Order matters: the auto-tune controller must be initialized first, because the train
        /// controller takes its AutoTune object and then sets InSight and CellLocation on that
        /// shared object before its own Initialize.
        /// </summary>
        private void InitializeControllers()
        {
            // The old controller is detached from the InSight connection before a new one replaces
            // it.
            if (mAutoTuneController != null)
            {
                mAutoTuneController.InSight = null;
            }
		
            mAutoTuneController = new AutoTuneController(this);
            mAutoTuneController.InSight = mEasyBuilderSystem.InSight;
            mAutoTuneController.Display = mEasyBuilderSystem.Display;
            mAutoTuneController.CellLocation = mEasyBuilderTool.OcrMaxLocation;
            mAutoTuneController.ReadOnlyFont = false;
            mAutoTuneController.ExpressionEditor = new OCRMaxExpressionEditor(mEasyBuilderSystem.InSight, mEasyBuilderTool.OcrMaxLocation);
            mAutoTuneController.Initialize(mOcrMaxExpression);

            // Unsubscribing first stops a discarded train controller from still raising
            // FontModified through this control.
            if (mAutoTuneTrainController != null)
            {
                mAutoTuneTrainController.FontModified -= AutoTuneTrainControllerOnFontModified;
            }
            mAutoTuneTrainController = new AutoTuneTrainController(this, true);
            mAutoTuneTrainController.Display = mEasyBuilderSystem.Display;
            mAutoTuneTrainController.AutoTune = mAutoTuneController.AutoTune;
            mAutoTuneTrainController.AutoTune.InSight = mEasyBuilderSystem.InSight;
            mAutoTuneTrainController.AutoTune.CellLocation = mEasyBuilderTool.OcrMaxLocation;
            mAutoTuneTrainController.FontModified += AutoTuneTrainControllerOnFontModified;
            mAutoTuneTrainController.Initialize();
        }
        private void AutoTuneTrainControllerOnFontModified(object sender, EventArgs e)
        {
            FontModified?.Invoke(sender, e);
        }

        private SolmetorInSightDisplay Display
        {
            get { return mEasyBuilderSystem.Display; }
        }

        /// <summary>
        /// Shows a message box owned by the form that holds this control.
        /// </summary>
        public SolmetorDialogResult ShowMessageBox(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons)
        {
            // Message is passed before title here, the reverse of this method's parameter order.
            return SolmetorMessageBox.Show(FindForm(), message, title, buttons, icons);
        }

        public DialogResult ShowProgressDialog(ProgressThread thread)
        {
            // Marquee style shows activity without a percentage; the user may cancel, and the
            // dialog is disposed when it closes.
            using (ProgressDialog dialog = new ProgressDialog(thread))
            {
                dialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                dialog.CanCancel = true;
                return dialog.ShowDialog();
            }
        }

        public void ShowModalDialog(Form dialog)
        {
            // With no display the dialog is never shown; setting DialogResult to Cancel lets
            // callers read the outcome as a cancellation.
            if (Display == null)
            {
                dialog.DialogResult = DialogResult.Cancel;
            }
            else
            {
                Display.OpenDialog(dialog, false, true);
            }
        }

        public bool WaitCursor
        {
            set { Cursor = value ? Cursors.WaitCursor : Cursors.Default; }
        }

        /// <summary>
        /// Same as ShowModalDialog except that true is passed as the second OpenDialog argument.
        /// </summary>
        public void ShowExclusiveDialog(Form dialog)
        {
            if (Display == null)
            {
                dialog.DialogResult = DialogResult.Cancel;
            }
            else
            {
                Display.OpenDialog(dialog, true, true);
            }
        }

        #region IAutoTuneView and IOcrMaxAutoTuneTrainView Members

        public bool EnableFileControls
        {
            set { }
        }

        public bool EnableAutoTuneControls
        {
            // Toggles the whole table at once: label, training text box and both buttons.
            set { tableLayoutPanel1.Enabled = value; }
        }

        #endregion

        private void buttonAutoTune_Click(object sender, EventArgs e)
        {

            // An empty string only sets the error icon and returns; no controllers are built and
            // the panes are not touched.
            if (string.IsNullOrEmpty(textBoxTrainString.Text))
            {
                errorProvider1.SetError(textBoxTrainString, Cognex.InSight.Controls.Display.Resources.InSightDisplay.OcrMaxTrainingStringRequired);
                return;
            }

            // Clears an error icon left by an earlier empty attempt.
            errorProvider1.SetError(textBoxTrainString, string.Empty);

            // The current graphics flag is saved so the finally block can put it back after
            // graphics are hidden for the session.
            var showGraphics = Display.ShowGraphics;
            try
            {
                EnableContextPalletteAndShowGraphics(false, false);
                InitializeControllers();

                // The segmentation result picks how the session ends: true calls ExitSession(true,
                // true), false calls ExitSession(false, false).
                if (mAutoTuneTrainController.AutoSegment(textBoxTrainString.Text))
                {
                    mAutoTuneController.ExitSession(true, true);
                }
                else
                {
                    mAutoTuneController.ExitSession(false, false);
                }
            }
            catch (Exception ex)
            {
                // Errors from controller setup or segmentation are shown to the user instead of
                // escaping the click handler.
                SolmetorAction.ShowError(ex);
            }
            finally
            {
                // Runs after success, failure or an exception, re-enabling the panes and restoring
                // the saved graphics flag.
                EnableContextPalletteAndShowGraphics(true, showGraphics);
            }
        }

        private void buttonRecords_Click(object sender, EventArgs e)
        {
            // Unlike auto-tune, no training string is needed; the controllers are still rebuilt
            // before the tool creates its dialog.
            var showGraphics = Display.ShowGraphics;
            try
            {
                InitializeControllers();
                var dialog = mOcrMaxBasicTool.CreateAutoTuneDialog(mEasyBuilderTool);

                // Panes are disabled only after the dialog is created, so an exception from
                // CreateAutoTuneDialog skips this step and the finally block simply re-enables
                // them.
                EnableContextPalletteAndShowGraphics(false, false);
                ShowModalDialog(dialog);
            }
            catch (Exception ex)
            {
                SolmetorAction.ShowError(ex);
            }
            finally
            {
                EnableContextPalletteAndShowGraphics(true, showGraphics);
            }
        }

        private void EnableContextPalletteAndShowGraphics(bool controlsEnabled, bool showGraphicsEnabled)
        {
            // The form's parent, context pane and palette are toggled only when the display sits
            // in an EasyBuilderViewForm; the graphics flag is set whenever a display exists.
            if (Display?.ParentForm is EasyBuilderViewForm form)
            {
                //enable or disable pallete

                if (form.Parent != null)
                {
                    form.Parent.Enabled = controlsEnabled;
                }
                form.ContextPane.Enabled = controlsEnabled;
                form.EasyBuilderPallete.Enabled = controlsEnabled;
            }
            if (Display != null)
            {
                Display.ShowGraphics = showGraphicsEnabled;
            }
        }

        private void textBoxTrainString_KeyDown(object sender, KeyEventArgs e)
        {
            // Return in the training box behaves exactly like clicking the auto-tune button.
            if (e.KeyCode == Keys.Return)
            {
                buttonAutoTune_Click(sender, e);
            }
        }

        /// <summary>
        /// Release any resources and detach the controllers from the inSight connection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The controllers are released whether or not disposing is true; clearing InSight
            // detaches the auto-tune controller from the connection.
            if (mAutoTuneController != null)
            {
                mAutoTuneController.InSight = null;
                mAutoTuneController = null;
            }
            if (mAutoTuneTrainController != null)
            {
                mAutoTuneTrainController.FontModified -= AutoTuneTrainControllerOnFontModified;
                mAutoTuneTrainController = null;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OcrMaxBasicAutoTuneControl));
            this.scrollPanel = new Cognex.InSight.Controls.UI.ScrollPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelTrainString = new Cognex.Controls.Label();
            this.buttonAutoTune = new Cognex.InSight.Controls.UI.Button();
            this.buttonRecords = new Cognex.InSight.Controls.UI.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.textBoxTrainString = new Cognex.InSight.EZBuilderView.Controls.EZTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.scrollPanel)).BeginInit();
            this.scrollPanel.PanelContainer.SuspendLayout();
            this.scrollPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAutoTune)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // scrollPanel
            // 
            resources.ApplyResources(this.scrollPanel, "scrollPanel");
            this.scrollPanel.Name = "scrollPanel";
            // 
            // scrollPanel.PanelContainer
            // 
            resources.ApplyResources(this.scrollPanel.PanelContainer, "scrollPanel.PanelContainer");
            this.scrollPanel.PanelContainer.Controls.Add(this.tableLayoutPanel1);
            // 
            // scrollPanel.RootElement
            // 
            this.scrollPanel.RootElement.AccessibleDescription = resources.GetString("scrollPanel.RootElement.AccessibleDescription");
            this.scrollPanel.RootElement.AccessibleName = resources.GetString("scrollPanel.RootElement.AccessibleName");
            this.scrollPanel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("scrollPanel.RootElement.Alignment")));
            this.scrollPanel.RootElement.AngleTransform = ((float)(resources.GetObject("scrollPanel.RootElement.AngleTransform")));
            this.scrollPanel.RootElement.FlipText = ((bool)(resources.GetObject("scrollPanel.RootElement.FlipText")));
            this.scrollPanel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("scrollPanel.RootElement.Margin")));
            this.scrollPanel.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.scrollPanel.RootElement.Text = resources.GetString("scrollPanel.RootElement.Text");
            this.scrollPanel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("scrollPanel.RootElement.TextOrientation")));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelTrainString, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonAutoTune, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonRecords, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxTrainString, 1, 0);
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelTrainString
            // 
            this.labelTrainString.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelTrainString, "labelTrainString");
            this.labelTrainString.Name = "labelTrainString";
            // 
            // buttonAutoTune
            // 
            resources.ApplyResources(this.buttonAutoTune, "buttonAutoTune");
            this.buttonAutoTune.Name = "buttonAutoTune";
            this.buttonAutoTune.RootElement.AccessibleDescription = resources.GetString("buttonAutoTune.RootElement.AccessibleDescription");
            this.buttonAutoTune.RootElement.AccessibleName = resources.GetString("buttonAutoTune.RootElement.AccessibleName");
            this.buttonAutoTune.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAutoTune.RootElement.Alignment")));
            this.buttonAutoTune.RootElement.AngleTransform = ((float)(resources.GetObject("buttonAutoTune.RootElement.AngleTransform")));
            this.buttonAutoTune.RootElement.FlipText = ((bool)(resources.GetObject("buttonAutoTune.RootElement.FlipText")));
            this.buttonAutoTune.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("buttonAutoTune.RootElement.Margin")));
            this.buttonAutoTune.RootElement.MinSize = new System.Drawing.Size(80, 24);
            this.buttonAutoTune.RootElement.Text = resources.GetString("buttonAutoTune.RootElement.Text");
            this.buttonAutoTune.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("buttonAutoTune.RootElement.TextOrientation")));
            this.buttonAutoTune.Click += new System.EventHandler(this.buttonAutoTune_Click);
            // 
            // buttonRecords
            // 
            resources.ApplyResources(this.buttonRecords, "buttonRecords");
            this.buttonRecords.Name = "buttonRecords";
            this.buttonRecords.RootElement.AccessibleDescription = resources.GetString("buttonRecords.RootElement.AccessibleDescription");
            this.buttonRecords.RootElement.AccessibleName = resources.GetString("buttonRecords.RootElement.AccessibleName");
            this.buttonRecords.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRecords.RootElement.Alignment")));
            this.buttonRecords.RootElement.AngleTransform = ((float)(resources.GetObject("buttonRecords.RootElement.AngleTransform")));
            this.buttonRecords.RootElement.FlipText = ((bool)(resources.GetObject("buttonRecords.RootElement.FlipText")));
            this.buttonRecords.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("buttonRecords.RootElement.Margin")));
            this.buttonRecords.RootElement.MinSize = new System.Drawing.Size(100, 24);
            this.buttonRecords.RootElement.Text = resources.GetString("buttonRecords.RootElement.Text");
            this.buttonRecords.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("buttonRecords.RootElement.TextOrientation")));
            this.buttonRecords.Click += new System.EventHandler(this.buttonRecords_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // textBoxTrainString
            // 
            resources.ApplyResources(this.textBoxTrainString, "textBoxTrainString");
            this.textBoxTrainString.Name = "textBoxTrainString";
            this.textBoxTrainString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTrainString_KeyDown);
            // 
            // OcrMaxBasicAutoTuneControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scrollPanel);
            this.Name = "OcrMaxBasicAutoTuneControl";
            this.scrollPanel.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scrollPanel)).EndInit();
            this.scrollPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAutoTune)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


    }
}
