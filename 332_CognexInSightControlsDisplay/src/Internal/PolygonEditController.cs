/*
 * Connects a polygon point editor view to a sensor through a SolmetorPolygonEditor, which holds
 * the points and cell being edited. Set InSight before calling Initialize: Initialize reads the
 * editor's sensor, may send a run-single-init, re-initializes the editor and then refreshes the
 * spin limits, point list and GUI. OnEditGraphic hands the current points to the display for
 * interactive editing, and OnGraphicEditCompleted writes the accepted points back, reinspects and
 * refreshes the list. Sensor events keep the expression in step and re-highlight selected points,
 * and OnFormClosing sends the matching OK or cancel run command.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Cognex.InSight.Graphic;
    using Cognex.InSight;
    using Cognex.InSight.Internal;

    internal class PolygonEditController : PolygonEditControllerBase
    {
        /// <summary>
        /// Set only through Display; while it is null, OnEditGraphic does nothing and UpdateImage
        /// skips lookup and repaint.
        /// </summary>
        private SolmetorInSightDisplay mDisplay;
        private readonly SolmetorPolygonEditor mEditor;
        /// <summary>
        /// Overwritten by Isp_ExpressionChanged whenever the sensor reports an expression, so a
        /// value set through Expression can be replaced later.
        /// </summary>
        private string mExpression;

        public PolygonEditController(IPolygonEditView view)
            : this(view, new SolmetorPolygonEditor())
        {
        }

        /// <summary>
        /// The same editor instance goes to the base class and is also kept in mEditor, so both
        /// work on one set of points.
        /// </summary>
        protected PolygonEditController(IPolygonEditView view, SolmetorPolygonEditor editor)
            : base(view, editor)
        {
            this.mEditor = editor;
        }

        public void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, bool SendRunSingleInit)
        {
            // Read before Detach and passed to Init afterwards, so the editor is re-initialized
            // with the sensor it had.
            var inSight = this.mEditor.InSight;

            this.mEditor.Detach();

            // Runs only when asked and a sensor is attached; communication failures are ignored so
            // initialization still completes.
            if (SendRunSingleInit && inSight != null)
            {
                try
                {
                    inSight.GetInternalIsp().SendRunSingleInit(currentCell, expr);
                    mView.HandleArgUpdates();
                }
                catch (SolmetorCommunicationException)
                {
                }
            }

            // The limit, list and GUI refreshes come after Init, so they run against the newly
            // initialized editor.
            this.mEditor.Init(inSight, currentCell, true);
            this.SetSpinEditLimits(inSight);
            this.PopulatePointList();

            this.UpdateGUIState();
            this.UpdateSpinEditValues();
        }

        public bool OnFormClosing(DialogResult result, bool SendRunOKCancel)
        {
            // With no sensor or an offline one, closing is allowed at once, with no OK or cancel
            // sent and no image refresh.
            if (InSight == null || InSight.State == SolmetorInSightState.Offline)
            {
                return true;
            }

            if (SendRunOKCancel)
            {
                try
                {
                    if (InSight != null)
                    {
                        // Only DialogResult.OK commits, sending CellLocation with the current
                        // Expression; any other result sends a cancel. Only
                        // SolmetorNotConnectedException is caught here.
                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            InSight.GetInternalIsp().SendRunSingleOK(CellLocation, Expression);
                        }
                        else
                        {
                            InSight.GetInternalIsp().SendRunSingleCancel();
                        }

                        mView.HandleArgUpdates();
                    }
                }
                catch (SolmetorNotConnectedException)
                {
                }
            }

            // Passing false clears the selected-point highlight on the polygon graphics; the
            // method always returns true, so closing is never refused past this point.
            this.UpdateImage(false);

            return true;
        }

        #region Properties

        public SolmetorInSight InSight
        {
            get
            {
                return this.mEditor.InSight;
            }
            // Handlers are removed from the old sensor before it is replaced and added to the new
            // one, so events from a previous sensor stop arriving; assigning the same sensor again
            // does not subscribe twice.
            set
            {
                if (mEditor.InSight != null)
                {
                    var isp = mEditor.InSight.GetInternalIsp();
                    isp.Expression -= Isp_ExpressionChanged;
                    mEditor.InSight.ResultsChanged -= InSight_ResultsChanged;
                }

                mEditor.InSight = value;

                if (mEditor.InSight != null)
                {
                    var isp = mEditor.InSight.GetInternalIsp();
                    isp.Expression += Isp_ExpressionChanged;
                    mEditor.InSight.ResultsChanged += InSight_ResultsChanged;
                }
            }
        }

        public SolmetorInSightDisplay Display
        {
            get
            {
                return this.mDisplay;
            }
            set
            {
                this.mDisplay = value;
            }
        }

        public SolmetorCellLocation CellLocation
        {
            get
            {
                return this.mEditor.CellLocation;
            }
        }

        public string Expression
        {
            get
            {
                return this.mExpression;
            }
            set
            {
                this.mExpression = value;
            }
        }
        #endregion

        public void OnEditGraphic()
        {
            SolmetorInSightDisplay display = this.Display;
            if (display == null)
            {
                return;
            }

            // The display edits a single new polygon built from the editor's current points,
            // limited to the property sheet's graphics edit bounds; the result comes back through
            // OnGraphicEditCompleted.
            SolmetorEditableDisplayGraphic[] gphs = new SolmetorEditableDisplayGraphic[1];
            gphs[0] = new SolmetorDisplayablePolygon(this.Editor.Points);
            gphs[0].Color = SolmetorColorHelper.InSightToARGB(InSightColors.DistortionCalibrationCorrectedGrid);

            // Set Bounds. 
            gphs[0].EditBounds = (RectangleF)display.GetGraphicsEditBounds(SolmetorCellLocation.PropertySheet);

            display.EditInternalGraphics(gphs, null, null, this.OnGraphicEditCompleted);
        }

        /// <summary>
        /// Reinspects the image.
        /// </summary>
        protected override void Reinspect()
        {
            try
            {
                if (this.InSight != null)
                {
                    // Reruns the inspection with the current expression; communication failures
                    // are ignored.
                    this.InSight.GetInternalIsp().SendRunSingleRun(Expression, false, true);
                    mView.HandleArgUpdates();
                }
            }
            catch (SolmetorCommunicationException)
            {
            }
        }

        /// <summary>
        /// Updates the image.
        /// </summary>
        /// <param name="ShowSelectedItems">if set to <c>true</c> the selected items are shown.</param>
        protected override void UpdateImage(bool ShowSelectedItems)
        {
            // Walks the property sheet graphics and, for each polygon with a non-negative Id, sets
            // the point selection on its displayable counterpart: the controller's selected
            // indices when ShowSelectedItems is true, otherwise null. The display is then
            // invalidated to repaint.
            SolmetorGraphicCollection gc = InSight.Results.Graphics.GetCellGraphics(SolmetorCellLocation.PropertySheet);
            if (gc == null)
            {
                return;
            }

            int[] selectedItems = ShowSelectedItems ? this.SelectedItems : null;
            foreach (SolmetorGraphic gph in gc)
            {
                if (gph.Id >= 0)
                {
                    SolmetorDisplayablePolygon dp = null;
                    if (gph is SolmetorGraphicPolygon && this.Display != null)
                    {
                        var cell = InSight.Results.Cells.GetCell(gph.CellLocation.Row, gph.CellLocation.Column);
                        dp = Display.InteractiveGraphics.GetDisplayableGraphic(gph, cell, null) as SolmetorDisplayablePolygon;
                    }

                    if (dp != null)
                    {
                        dp.SelectedPointList = selectedItems;
                    }
                }
            }

            if (this.Display != null)
            {
                this.Display.Invalidate();
            }
        }

        /// <summary>
        /// The isp expression changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Cognex.InSight.Internal.ExpressionEventArgs"/> instance containing the event data.</param>
        private void Isp_ExpressionChanged(object sender, ExpressionEventArgs e)
        {
            this.mExpression = e.Expression.Expression;
        }

        /// <summary>
        /// Invoked when a <see cref="SolmetorInSight.ResultsChanged"/> event is received.
        /// </summary>
        /// <param name="sender">The <see cref="SolmetorInSight"/> object that experienced a change
        /// in Results and issued the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void InSight_ResultsChanged(object sender, EventArgs e)
        {
            // New results bring new graphics, so the current selection highlight is applied again.
            this.UpdateImage(true);
        }

        /// <summary>
        /// Called when [graphic edit completed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Cognex.InSight.Controls.Display.SolmetorEditEventArgs"/> instance containing the event data.</param>
        private void OnGraphicEditCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Only accepted edits carrying a value are applied; an empty array or a value of
            // another type is ignored and leaves the editor unchanged.
            if (e.Accept && e.Value != null)
            {
                try
                {
                    ISolmetorEditableDisplayGraphic[] gphs = (ISolmetorEditableDisplayGraphic[])e.Value;
                    if (gphs.Length < 1)
                    {
                        return;
                    }

                    SolmetorDisplayablePolygon poly = (SolmetorDisplayablePolygon)(gphs[0]);
                    // The points are stored first so that Reinspect and the list refresh both use
                    // the edited polygon.
                    this.Editor.SetPoints(poly.Points);
                    this.Reinspect();   // Parameters have changed, reinspect.

                    this.PopulatePointList();
                    UpdateGUIState();
                }
                catch (InvalidCastException)
                {
                }
            }
        }
    }
}
