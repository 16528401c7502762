#region

using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;
using Telerik.WinControls.UI;

#endregion

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    public partial class AutoTunePropertySheet : PropertySheetBase
    {
        private readonly SolmetorAction mEditRegionAction;

        private SolmetorCellLocation mPropertySheetCell = SolmetorCellLocation.Invalid;

        #region Initialization

        public AutoTunePropertySheet()
        {
            InitializeComponent();

            // Hide the toolstrip grip
            this.commandBarStripElement1.Grip.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

            // Hide the overflow button
            this.commandBarStripElement1.OverflowButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

            // Initialize the cell location to an invalid value
            this.AutoTuneCellLocation = SolmetorCellLocation.Invalid;

            // Update image add button text

            this.toolStripButtonFirstImage.Text = InSightDisplay.PlayFirst;
            this.toolStripButtonPrevImage.Text = InSightDisplay.PlayPrevious;
            this.toolStripButtonNextImage.Text = InSightDisplay.PlayNext;
            this.toolStripButtonLastImage.Text = InSightDisplay.PlayLast;

            // Create command instances
            this.mEditRegionAction = new SolmetorAction(EditInspectionRegion);

            // Configure the command objects
            Bind(this.toolStripButtonOpen, this.autoTuneControl.Import);
            Bind(this.toolStripButtonReset, this.autoTuneControl.Reset);
            Bind(this.toolStripButtonSave, this.autoTuneControl.Export);
            Bind(this.toolStripButtonRegion, this.mEditRegionAction);
            Bind(this.toolStripButtonFirstImage, this.autoTuneControl.PlayFirst);
            Bind(this.toolStripButtonNextImage, this.autoTuneControl.PlayNext);
            Bind(this.toolStripButtonPrevImage, this.autoTuneControl.PlayPrevious);
            Bind(this.toolStripButtonLastImage, this.autoTuneControl.PlayLast);
            Bind(this.toolStripButtonLive, this.autoTuneControl.LiveAcquire);
            Bind(this.toolStripButtonLoadImage, this.autoTuneControl.OpenImage);

            this.commandBarStripElement1.UpdateImageIndexes();

            // Allow playback
            this.AllowPlayback = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets an InSight instance.
        /// </summary>
        protected override SolmetorInSight InSight
        {
            get { return base.InSight; }

            set
            {
                base.InSight = value;
                this.autoTuneControl.InSight = value;
            }
        }

        /// <summary>
        /// Gets or sets the data display.
        /// </summary>
        protected override SolmetorInSightDisplay Display
        {
            get { return base.Display; }

            set
            {
                base.Display = value;
                this.autoTuneControl.Display = value;
            }
        }

        #endregion

        #region Methods

        private void EditInspectionRegion()
        {
            var dlg = new OcrMaxRegionEditor(InSight, Display, SolmetorCellLocation.PropertySheet)
            {
                ShowConfirmDialog = SolmetorMessageBox.Show,
                ShowCharacterSegments = false
            };
            dlg.EditInspectionRegion(
                (sender, arg) =>
                {
                    // Detach the control from the InSight once the dialog is closed.
                    dlg.InSight = null;
                    dlg.Display = null;
                });
        }

        /// <summary>
        /// Gets or sets the AutoTune cell location.
        /// </summary>
        private SolmetorCellLocation AutoTuneCellLocation { get; set; }

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        /// <param name="cellLocation">The default cell to tune.</param>
        /// <param name="expr">The initialization expression.</param>
        /// <param name="inDialog">Whether to display as a dialog.</param>
        /// <param name="sensorName">The sensor name.</param>
        /// <param name="options">The property sheet options.</param>
        protected override void Initialize(SolmetorCellLocation cellLocation, string expr, bool inDialog, string sensorName, System.Collections.Hashtable options)
        {
            autoTuneControl.ExpressionEditor = new SolmetorOcrMaxSpreadsheetExpressionEditor(this.InSight, SolmetorCellLocation.PropertySheet, () => this.autoTuneControl.Expression);

            try
            {
                this.AutoTuneCellLocation = (SolmetorCellLocation)options["AutoTuneCellLocation"];
                this.InSight.GetInternalIsp().SendSetOcrMaxAutoTuneDialogState(this.AutoTuneCellLocation, 1 /*Open*/);
            }
            catch
            {
                this.AutoTuneCellLocation = SolmetorCellLocation.Invalid;
            }

            this.InSight.GetInternalIsp().SendRunSingleInit(cellLocation, expr);

            mPropertySheetCell = cellLocation;

            try
            {
                autoTuneControl.CellLocation = new SolmetorCellLocation(-1, -1);
                autoTuneControl.Initialize(expr);
            }
            catch
            {
                try
                {
                    mPropertySheetCell = SolmetorCellLocation.Invalid;
                    this.InSight.GetInternalIsp().SendRunSingleCancel();
                }
                catch (Exception ex)
                {
                    Cognex.Common.ExceptionHelper.Log(ex);
                }

                throw;
            }
        }

        #endregion

        #region Event handlers

        protected override void OnClosed(EventArgs e)
        {
            try
            {
                if (autoTuneControl.SessionActive)
                {
                    // if window was closed by OK then accept the current settings
                    var acceptCurrentAndCancel = DialogResult == DialogResult.OK;
                    autoTuneControl.ExitSession(acceptCurrentAndCancel, acceptCurrentAndCancel);
                }
            }
            catch (SolmetorCommunicationException)
            {
                // don't show exception if communications with camera have been dropped
            }
            catch (Exception ex)
            {
                SolmetorMessageBox.Show(ex.Message, InSightDisplay.ErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }

            if (mPropertySheetCell.IsValid)
            {
                try
                {
                    if (DialogResult == DialogResult.OK)
                    {
                        InSight.GetInternalIsp().UndoHandler.DoPropertySheetChange(
                            mPropertySheetCell,
                            this.autoTuneControl.Expression,
                            new SolmetorCellRange(mPropertySheetCell));
                    }
                    else
                    {
                        InSight.GetInternalIsp().SendRunSingleCancel();
                    }
                }
                catch (SolmetorCommunicationException)
                {
                    // don't show exception if communications with camera have been dropped
                }
                catch (Exception ex)
                {
                    SolmetorMessageBox.Show(ex.Message, InSightDisplay.ErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
                finally
                {
                    mPropertySheetCell = SolmetorCellLocation.Invalid;
                }
            }

            try
            {
                if (this.AutoTuneCellLocation.IsValid)
                {
                    this.InSight.GetInternalIsp().SendSetOcrMaxAutoTuneDialogState(this.AutoTuneCellLocation, 0 /*Closed*/);
                }
            }
            catch (Exception ex)
            {
                Cognex.Common.ExceptionHelper.Log(ex);
            }

            base.OnClosed(e);
        }

        #endregion

        #region Miscellaneous

        /// <summary>
        /// Sets a command as the event handler of a button.
        /// </summary>
        /// <param name="button">The button to set an event handler.</param>
        /// <param name="action">The command to execute when the button is clicked.</param>
        private static void Bind(RadCommandBarBaseItem button, SolmetorAction action)
        {
            action.Bind(button, "Enabled", "Click");
        }

        private bool CanEditAutoTuneRegion()
        {
            if (this.InSight == null)
            {
                return false;
            }

            if (this.InSight.LiveAcquisition)
            {
                return false;
            }

            if (this.InSight.Results == null)
            {
                return false;
            }

            var graphic = this.InSight.Results.Graphics.GetDefaultGraphic(new SolmetorCellLocation(-1, -1));
            if (graphic == null)
            {
                return false;
            }

            return RegionArguments.IsInputRegionDefinedWithConstantNumbers(this.InSight.GetInternalIsp().FunctionTable, this.autoTuneControl.Expression, graphic);
        }

        protected override void OnResultsChanged()
        {
            base.OnResultsChanged();

            var editRegionEnabled = CanEditAutoTuneRegion();
            SolmetorAction.SetEnabled(mEditRegionAction, editRegionEnabled);
        }

        #endregion

        private void AutoTunePropertySheet_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, "Dialogs/AutoTuneDialog.htm");
        }
    }
}
