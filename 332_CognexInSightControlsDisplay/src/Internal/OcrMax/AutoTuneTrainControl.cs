/*
 * Provides the training page: a text box for the expected string and three buttons that pass that
 * text to an AutoTuneTrainController to auto-segment, manually segment or train the font. Each
 * button first checks that the text is non-empty, and if it is empty it shows an error mark beside
 * the text box. Typing text clears the mark. AutoTune, Display, Reinspect and both events are
 * forwarded straight to the controller. The controller receives this control as its view for
 * cursor, message box, modal and progress dialogs.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Internal;
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    internal class AutoTuneTrainControl : UserControl, IOcrMaxAutoTuneTrainView, Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints
    {
        private readonly AutoTuneTrainController mController;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelTrainString;
        private System.Windows.Forms.TextBox textBoxTrainString;
        private Cognex.InSight.Controls.UI.Button buttonAutoSegment;
        private Cognex.InSight.Controls.UI.Button buttonManualSegment;
        private Cognex.InSight.Controls.UI.Button buttonTrainFont;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private TableLayoutPanel tableLayoutPanel2;

        public AutoTuneTrainControl()
        {
            this.InitializeComponent();
            if (!base.DesignMode)
            {
                // Button images and text alignment are applied only at run time, not in the
                // designer.
                this.buttonAutoSegment.Image = Cognex.Explorer.IconResources.visiontools_OCVOCR_16;
                this.buttonManualSegment.Image = Cognex.Explorer.IconResources.base_EditCellGraphics_16;
                this.buttonTrainFont.Image = Cognex.Explorer.IconResources.visiontools_OCVOCR_16;
                this.buttonAutoSegment.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
                this.buttonManualSegment.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
                this.buttonTrainFont.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            }
            // Unlike the images above, the controller is created in both design and run mode.
            this.mController = new AutoTuneTrainController(this, false);
        }

        public SolmetorOcrMaxAutoTune AutoTune
        {
            get => 
                this.mController.AutoTune;
            set => 
                this.mController.AutoTune = value;
        }

        internal SolmetorInSightDisplay Display
        {
            get => 
                this.mController.Display;
            set => 
                this.mController.Display = value;
        }

        public Action Reinspect
        {
            get => 
                this.mController.Reinspect;
            set => 
                this.mController.Reinspect = value;
        }

        public void Initialize()
        {
            this.mController.Initialize();
        }

        public event EventHandler FontModified
        {
            add
            {
                this.mController.FontModified += value;
            }
            remove
            {
                this.mController.FontModified -= value;
            }
        }

        public event EventHandler<AutoTuneManualSegmentActiveChangedEventArgs> ManualSegmentActiveChanged
        {
            add
            {
                this.mController.ManualSegmentActiveChanged += value;
            }
            remove
            {
                this.mController.ManualSegmentActiveChanged -= value;
            }
        }

        public bool WaitCursor
        {
            set
            {
                // Sets Cursor.Current, the application's current cursor, rather than this
                // control's Cursor property as the parent control does.
                Cursor.Current = value ? Cursors.WaitCursor : Cursors.Default;
            }
        }

        public SolmetorDialogResult ShowMessageBox(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons)
        {
            return SolmetorMessageBox.Show(this.ParentForm, message, title, buttons, icons);
        }

        /// <summary>
        /// With no display the dialog is not shown; it is marked Cancel so the caller sees a
        /// cancelled result.
        /// </summary>
        public void ShowModalDialog(Form dialog)
        {
            if (this.Display == null)
            {
                dialog.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.Display.OpenDialog(dialog, false, true);
            }
        }

        /// <summary>
        /// The using block disposes the dialog once ShowDialog returns. A marquee bar suits work of
        /// unknown length, and CanCancel lets the user stop the thread; the dialog's result is
        /// returned.
        /// </summary>
        public DialogResult ShowProgressDialog(ProgressThread thread)
        {
            using (ProgressDialog dialog = new ProgressDialog(thread))
            {
                dialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                dialog.CanCancel = true;
                return dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Clears the error only when text is present; emptying the box does not set the error
        /// again, since only the button clicks do that.
        /// </summary>
        private void textBoxTrainString_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.textBoxTrainString.Text))
            {
                this.errorProvider1.SetError(this.textBoxTrainString, string.Empty);
            }
        }

        /// <summary>
        /// All three button handlers apply the same empty-text check before calling the controller
        /// with the text.
        /// </summary>
        private void buttonAutoSegment_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBoxTrainString.Text))
            {
                this.errorProvider1.SetError(this.textBoxTrainString, InSightDisplay.OcrMaxTrainingStringRequired);
            }
            else
            {
                this.mController.AutoSegment(this.textBoxTrainString.Text);
            }
        }

        private void buttonManualSegment_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBoxTrainString.Text))
            {
                this.errorProvider1.SetError(this.textBoxTrainString, InSightDisplay.OcrMaxTrainingStringRequired);
            }
            else
            {
                this.mController.ManualSegment(this.textBoxTrainString.Text);
            }
        }

        private void buttonTrainFont_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBoxTrainString.Text))
            {
                this.errorProvider1.SetError(this.textBoxTrainString, InSightDisplay.OcrMaxTrainingStringRequired);
            }
            else
            {
                this.mController.TrainCharacters(this.textBoxTrainString.Text);
            }
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through the interface; it asks the
        /// hosting layout to autosize this control's buttons.
        /// </summary>
        Cognex.InSight.Controls.UI.Behavior.LayoutConstraints Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints.GetLayoutConstraints()
        {
            Cognex.InSight.Controls.UI.Behavior.LayoutConstraints constraints = new Cognex.InSight.Controls.UI.Behavior.LayoutConstraints();
            constraints.ButtonsShouldAutosize = true;
            return constraints;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The error provider is created with the components container, so the
        /// Dispose override disposes it along with that container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(AutoTuneTrainControl));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.labelTrainString = new System.Windows.Forms.Label();
            this.textBoxTrainString = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.buttonAutoSegment = new Cognex.InSight.Controls.UI.Button();
            this.buttonManualSegment = new Cognex.InSight.Controls.UI.Button();
            this.buttonTrainFont = new Cognex.InSight.Controls.UI.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.buttonAutoSegment.BeginInit();
            this.buttonManualSegment.BeginInit();
            this.buttonTrainFont.BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.errorProvider1).BeginInit();
            base.SuspendLayout();
            manager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelTrainString, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxTrainString, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            manager.ApplyResources(this.labelTrainString, "labelTrainString");
            this.labelTrainString.Name = "labelTrainString";
            manager.ApplyResources(this.textBoxTrainString, "textBoxTrainString");
            this.textBoxTrainString.Name = "textBoxTrainString";
            this.textBoxTrainString.TextChanged += new EventHandler(this.textBoxTrainString_TextChanged);
            manager.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 3);
            this.tableLayoutPanel2.Controls.Add(this.buttonAutoSegment, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonManualSegment, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.buttonTrainFont, 1, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            manager.ApplyResources(this.buttonAutoSegment, "buttonAutoSegment");
            this.buttonAutoSegment.Name = "buttonAutoSegment";
            this.buttonAutoSegment.RootElement.MinSize = new System.Drawing.Size(0x4a, 0x18);
            this.buttonAutoSegment.RootElement.Padding = (System.Windows.Forms.Padding) manager.GetObject("buttonAutoSegment.RootElement.Padding");
            this.buttonAutoSegment.Click += new EventHandler(this.buttonAutoSegment_Click);
            manager.ApplyResources(this.buttonManualSegment, "buttonManualSegment");
            this.buttonManualSegment.Name = "buttonManualSegment";
            this.buttonManualSegment.RootElement.MinSize = new System.Drawing.Size(0x4a, 0x18);
            this.buttonManualSegment.RootElement.Padding = (System.Windows.Forms.Padding) manager.GetObject("buttonManualSegment.RootElement.Padding");
            this.buttonManualSegment.Click += new EventHandler(this.buttonManualSegment_Click);
            manager.ApplyResources(this.buttonTrainFont, "buttonTrainFont");
            this.buttonTrainFont.Name = "buttonTrainFont";
            this.buttonTrainFont.RootElement.MinSize = new System.Drawing.Size(0x4a, 0x18);
            this.buttonTrainFont.RootElement.Padding = (System.Windows.Forms.Padding) manager.GetObject("buttonTrainFont.RootElement.Padding");
            this.buttonTrainFont.Click += new EventHandler(this.buttonTrainFont_Click);
            this.errorProvider1.ContainerControl = this;
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tableLayoutPanel1);
            base.Name = "AutoTuneTrainControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.buttonAutoSegment.EndInit();
            this.buttonManualSegment.EndInit();
            this.buttonTrainFont.EndInit();
            ((System.ComponentModel.ISupportInitialize) this.errorProvider1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
