using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// Controller of the Auto Tune Settings page: shows the auto-tune model's candidate count,
    /// parameter steps and auto save file name, and sends the user's changes to the sensor.
    /// </summary>
    internal class AutoTuneSettingsController
    {
        private readonly IOcrMaxAutoTuneSettingsView mView;
        private SolmetorOcrMaxAutoTune mAutoTune;
        // True while the view is filled from the model, so its change events are not sent back.
        private bool mUpdating;

        public AutoTuneSettingsController(IOcrMaxAutoTuneSettingsView view)
        {
            mView = view;
        }

        public SolmetorOcrMaxAutoTune AutoTune
        {
            get { return mAutoTune; }
            set
            {
                if (mAutoTune == value)
                    return;
                if (mAutoTune != null)
                    mAutoTune.SettingsChanged -= AutoTune_SettingsChanged;
                mAutoTune = value;
                if (mAutoTune != null)
                    mAutoTune.SettingsChanged += AutoTune_SettingsChanged;
            }
        }

        public Func<string> AutoSaveFileNameGetter { get; set; }

        public Action<string> AutoSaveFileNameSetter { get; set; }

        public void Initialize()
        {
            if (mAutoTune != null && mAutoTune.InSight != null)
                mView.MaxAutoSaveFileNameLength = mAutoTune.InSight.Sensor.ProcessorConstants.MaxFileNameLength;
            UpdateSettings();
        }

        public void UpdateSettings()
        {
            if (mAutoTune == null)
                return;

            mUpdating = true;
            try
            {
                mView.MaximumCandidateCount = mAutoTune.Settings.MaxCandidateCount;
                mView.ParameterSteps = mAutoTune.Settings.ParameterSteps;
                if (AutoSaveFileNameGetter != null)
                    mView.AutoSaveFileName = AutoSaveFileNameGetter();
            }
            catch (SolmetorCommunicationException)
            {
            }
            finally
            {
                mUpdating = false;
            }
        }

        public void NumberOfResultsChanged(int count)
        {
            if (mUpdating || mAutoTune == null || mAutoTune.Settings.MaxCandidateCount == count)
                return;
            mAutoTune.Settings.MaxCandidateCount = count;
            SendSettings();
        }

        public void ParameterStepsChanged(int steps)
        {
            if (mUpdating || mAutoTune == null || mAutoTune.Settings.ParameterSteps == steps)
                return;
            mAutoTune.Settings.ParameterSteps = steps;
            SendSettings();
        }

        public void AutoSaveFileNameChanged(string fileName)
        {
            if (mUpdating || AutoSaveFileNameSetter == null)
                return;
            try
            {
                AutoSaveFileNameSetter(fileName);
            }
            catch (ArgumentException ex)
            {
                mView.ShowMessageBox(InSightDisplay.ErrorCaption, ex.Message, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Lets the user choose the segmentation parameters that auto-tune must leave as they are;
        /// the parameters the expression fixes (read-only) stay locked.
        /// </summary>
        public void LockParametersClicked()
        {
            if (mAutoTune == null)
                return;

            var editor = mAutoTune.ExpressionEditor;
            var parameters = new List<SolmetorOcrMaxAutoTune.LockableParameter>();
            var dialog = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent,
                ClientSize = new System.Drawing.Size(320, 360)
            };
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            dialog.Controls.Add(list);
            dialog.Controls.Add(ok);
            dialog.AcceptButton = ok;
            // The display shows its dialogs modeless, where a DialogResult button does not close the form.
            ok.Click += (sender, e) => dialog.Close();

            for (var p = (SolmetorOcrMaxAutoTune.LockableParameter)0; p < SolmetorOcrMaxAutoTune.LockableParameter.PARAMETER_COUNT; p++)
            {
                string name = p.ToString(), help;
                if (editor != null && !editor.GetLocalizedNameAndHelpText(p, out name, out help))
                    continue;
                bool readOnly = editor != null && editor.IsParameterReadOnly(p);
                parameters.Add(p);
                list.Items.Add(name, readOnly || mAutoTune.Settings.IsParameterLocked(p));
            }
            list.ItemCheck += (sender, e) =>
            {
                if (editor != null && editor.IsParameterReadOnly(parameters[e.Index]))
                    e.NewValue = CheckState.Checked;
            };

            mView.ShowDialog(dialog);
            if (dialog.DialogResult != DialogResult.OK)
                return;

            for (int i = 0; i < parameters.Count; i++)
                mAutoTune.Settings.LockParameter(parameters[i], list.GetItemChecked(i));
            SendSettings();
        }

        private void SendSettings()
        {
            try
            {
                mAutoTune.SendAutoTuneSettings();
            }
            catch (SolmetorCommunicationException)
            {
            }
            catch (Exception ex)
            {
                mView.ShowMessageBox(InSightDisplay.ErrorCaption, ex.Message, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        private void AutoTune_SettingsChanged(object sender, EventArgs e)
        {
            if (mView.InvokeRequired)
                mView.BeginInvoke((Action)UpdateSettings);
            else
                UpdateSettings();
        }
    }
}
