/*
 * Acts as the Windows Forms view for the OCR auto-tune settings: result count, parameter steps, an
 * auto-save file name and a lock-parameters button. The constructor builds an
 * AutoTuneSettingsController around this instance, and the AutoTune, file-name getter/setter,
 * Initialize and UpdateSettings members pass straight through to it. Edits and clicks in the child
 * controls go to the controller as plain values. The controller pushes values back through the
 * write-only properties. Dialogs and message boxes are shown on its behalf through ShowDialog,
 * ShowMessageBox and BeginInvoke.
 */
using Cognex.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
	internal partial class AutoTuneSettingsControl : UserControl, IOcrMaxAutoTuneSettingsView, IHaveLayoutConstraints
	{
		/// <summary>
		/// Holds the single controller created for this view; every forwarding member and event
		/// handler goes through it.
		/// </summary>
		private readonly AutoTuneSettingsController mController;

		/// <summary>
		/// Constructs a new instance of the AutoTuneSettingsControl class.
		/// </summary>
		public AutoTuneSettingsControl()
		{
			InitializeComponent();
			// Raised here rather than in the designer code; with the designer minimum of 1 the
			// count can range from 1 to int.MaxValue, so decimal.ToInt32 in the handler cannot
			// overflow.
			this.numericUpDownNumResults.Maximum = int.MaxValue;
			// Created after InitializeComponent so the child controls exist when the controller
			// receives the view.
			mController = new AutoTuneSettingsController(this);
		}

		public Cognex.InSight.Internal.SolmetorOcrMaxAutoTune AutoTune
		{
			get
			{
				return this.mController.AutoTune;
			}
			set
			{
				this.mController.AutoTune = value;
			}
		}

		public SolmetorInSightDisplay Display { get; set; }

        public Func<string> AutoSaveFileNameGetter 
        { 
            get
            {
                return this.mController.AutoSaveFileNameGetter;
            }
            set
            {
                this.mController.AutoSaveFileNameGetter = value;
            }
        }

        public Action<string> AutoSaveFileNameSetter
        {
            get
            {
                return this.mController.AutoSaveFileNameSetter;
            }
            set
            {
                this.mController.AutoSaveFileNameSetter = value;
            }
        }

		public void Initialize()
		{
			this.mController.Initialize();
		}

		public void UpdateSettings()
		{
			this.mController.UpdateSettings();
		}

		/// <summary>
		/// Write-only so the controller can drive the control; the value lands in the same control
		/// whose ValueChanged handler reports back to the controller.
		/// </summary>
		public int MaximumCandidateCount
		{
			set
			{
				this.numericUpDownNumResults.Value = value;
			}
		}

		public int ParameterSteps
		{
			set
			{
				this.numericUpDownParameterSteps.Value = value;
			}
		}

        public string AutoSaveFileName
        {
            set
            {
                this.textBoxAutoSaveFileName.Text = value;
            }
        }
        public int MaxAutoSaveFileNameLength
        {
            set
            {
                this.textBoxAutoSaveFileName.MaxLength = value;
            }
        }

		public SolmetorDialogResult ShowMessageBox(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons)
		{
			return SolmetorMessageBox.Show(this.ParentForm, message, title, buttons, icons);
		}

        /// <summary>
        /// Opening needs a host display; with no Display set the form is not shown and the caller
        /// sees DialogResult.Cancel.
        /// </summary>
        public void ShowDialog(Form form)
        {
            if (this.Display == null)
            {
                form.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.Display.OpenDialog(form, true, true);
            }
        }

		#region UI event handlers

        private void numericUpDownNumResults_ValueChanged(object sender, EventArgs e)
		{
            this.mController.NumberOfResultsChanged(decimal.ToInt32(this.numericUpDownNumResults.Value));
		}

		private void numericUpDownParameterSteps_ValueChanged(object sender, EventArgs e)
		{
            this.mController.ParameterStepsChanged(decimal.ToInt32(this.numericUpDownParameterSteps.Value));
		}

		private void buttonLockParams_Click(object sender, EventArgs e)
		{
			this.mController.LockParametersClicked();
		}

        private void textBoxAutoSaveFileName_TextChanged(object sender, EventArgs e)
        {
            this.mController.AutoSaveFileNameChanged(this.textBoxAutoSaveFileName.Text);
        }

        /// <summary>
        /// Filters typed characters only, by marking rejected keys as handled so the text box
        /// ignores them.
        /// </summary>
        private void textBoxAutoSaveFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow A-Z, a-z, 0-9, underscores, ctrl-C, ctrl-V, ctrl-X, and backspace. KeyChar is used instead 
            // of KeyCode because in some languages, some keys produce characters when you hold down the shift 
            // key. i.e. On the US keyboard Shift-9 is an open parentheses, but on the Spanish keyboard Shift-9
            // is a question mark.
            if (!Char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_' &&
                e.KeyChar != (char)Keys.Back && e.KeyChar != '\x18' &&
                e.KeyChar != '\x03' && e.KeyChar != '\x16')
            {
                e.Handled = true;
            }
        }
        #endregion

        #region IHaveLayoutConstraints Interface

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }
        #endregion
        /// <summary>
        /// Exposes Control.BeginInvoke so the controller can queue work onto this control's UI
        /// thread.
        /// </summary>
        System.IAsyncResult IOcrMaxAutoTuneSettingsView.BeginInvoke(Delegate method)
		{
			return this.BeginInvoke(method);
		}
	}
}
