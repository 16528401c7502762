/*
 * Hosts a live image view and a two-choice selector that switches live mode on the OCV font
 * trainer screen. The constructor builds the child controls and keeps the trainer, whose Services
 * are used when the view is created and whose Controller receives mode changes. InitializeView
 * must run after construction: it creates the view, attaches it to telvarenViewControl1 and puts
 * it in standby. From then on, a selector change is forwarded to the controller.
 */
using System;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Image tab of the OCV font trainer screen, showing the live image
    /// </summary>
    internal class TelvarenOcvFontImageTab : Cognex.Telvaren.Controls.TelvarenControl
    {
        #region private members

        /// <summary>
        /// Supplies Services to InitializeView and Controller to the selector handler, so it must
        /// be non-null before either runs.
        /// </summary>
        private readonly TelvarenOcvOcrFontTrainerScreen _trainer;

        /// <summary>
        /// Required by the Windows forms designer
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region public methods

        /// <summary>
        /// Constructor
        /// </summary>
        public TelvarenOcvFontImageTab(TelvarenOcvOcrFontTrainerScreen trainer)
        {
            // The initial selection (index 1, LiveOff) is set before the handler is subscribed, so
            // construction sends no mode change to the controller.
            InitializeComponent();

            _trainer = trainer;
        }

        /// <summary>
        /// Initialize live image screen
        /// </summary>
        public void InitializeView()
        {
            // The as cast gives null if the created object is not a TelvarenView, and the
            // update-control setup below is then skipped.
            var view = TelvarenOcvUtilities.CreateView(_trainer.Services, "ImageOnly") as TelvarenView;
            if (view != null)
            {
                view.UpdateControl = (ITelvarenUpdateControl)_trainer.Services.GetService(typeof(ITelvarenUpdateControl));
                view.UpdateControl.UpdateInterval = 0;
            }

            // This assignment runs even when view is null. SetToStandby then does nothing, because
            // the view control holds no TelvarenView.
            telvarenViewControl1.View = view;
            // Starting in standby matches the selector's initial LiveOff choice, so the image and
            // the selector agree until the user picks live.
            SetToStandby(true);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Handles the SelectedIndexChanged event of the optLiveMode control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void optLiveMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // An index of -1 means nothing is selected, and then no mode is sent.
                if (optLiveMode.SelectedIndex > -1)
                {
                    // Index 0 means Running and any other index means StandBy. The designer gives
                    // option 1 the LiveOn image and option 2 the LiveOff image, so reordering
                    // Choices changes which mode the controller receives.
                    TelvarenCondition running = optLiveMode.SelectedIndex == 0 ? TelvarenCondition.Running : TelvarenCondition.StandBy;
                    _trainer.Controller.OnLiveModeChanged(running);

                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the selector keeps the new choice
                // even if the controller failed.
                TelvarenApplication.LogCriticalException("optLiveMode_SelectedIndexChanged", ex);
            }
        }
        /// <summary>
        /// Sets to standby.
        /// </summary>
        internal void SetToStandby(bool value)
        {

            // Callable from elsewhere in the assembly; it acts only when the view control holds a
            // TelvarenView.
            TelvarenView telvarenView = telvarenViewControl1.View as TelvarenView;
            if (telvarenView != null)
            {
                telvarenView.Standby = value;
            }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenOcvFontImageTab));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.telvarenViewControl1 = new Cognex.Telvaren.Controls.TelvarenViewControl();
            this.optLiveMode = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.lblLiveMode = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.SuspendLayout();

            //
            // telvarenViewControl1
            //
            resources.ApplyResources(this.telvarenViewControl1, "telvarenViewControl1");
            this.telvarenViewControl1.BackColor = System.Drawing.Color.Gray;
            this.telvarenViewControl1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterLeft;
            this.telvarenViewControl1.Name = "telvarenViewControl1";
            this.telvarenViewControl1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;

            //
            // optLiveMode
            //
            resources.ApplyResources(this.optLiveMode, "optLiveMode");
            this.optLiveMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.optLiveMode.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption1.Image = global::Cognex.Telvaren.InSight.Resources.LiveOn;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = global::Cognex.Telvaren.InSight.Resources.LiveOff;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            this.optLiveMode.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
            telvarenSelectionOption1,
            telvarenSelectionOption2};
            this.optLiveMode.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.optLiveMode.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.optLiveMode.MaxSelections = 2;
            this.optLiveMode.Name = "optLiveMode";
            this.optLiveMode.RenderVertical = true;
            this.optLiveMode.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.optLiveMode.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.optLiveMode.SelectedIndex = 1;
            this.optLiveMode.SelectedValue = 1;
            this.optLiveMode.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;
            this.optLiveMode.SelectedIndexChanged += optLiveMode_SelectedIndexChanged;

            //
            // lblLiveMode
            //
            resources.ApplyResources(this.lblLiveMode, "lblLiveMode");
            this.lblLiveMode.BackColor = System.Drawing.Color.Transparent;
            this.lblLiveMode.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblLiveMode.Border.IndentSize = 0;
            this.lblLiveMode.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Label;
            this.lblLiveMode.TelvarenImage = null;
            this.lblLiveMode.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblLiveMode.Image = null;
            this.lblLiveMode.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterRight;
            this.lblLiveMode.Name = "lblLiveMode";
            this.lblLiveMode.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.CenterCenter;

            //
            // TelvarenOcvFontImageTab
            //
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblLiveMode);
            this.Controls.Add(this.optLiveMode);
            this.Controls.Add(this.telvarenViewControl1);
            this.Name = "TelvarenOcvFontImageTab";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// These are internal, so code elsewhere in the assembly can reach the child controls.
        /// </summary>
        internal Cognex.Telvaren.Controls.TelvarenViewControl telvarenViewControl1;
        internal Cognex.Telvaren.Controls.TelvarenSelector optLiveMode;
        internal Cognex.Telvaren.Controls.TelvarenLabel lblLiveMode;

    #endregion
    }
}
