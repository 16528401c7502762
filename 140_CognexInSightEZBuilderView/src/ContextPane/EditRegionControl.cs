using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// A UserControl that allows editing a SolmetorCellEditRegion's Location, Height, Width, and Angle by dragging them on the image display.
    /// </summary>
    public partial class EditRegionControl : UserControl
    {
        private SolmetorInSightDisplay mDisplay = null;
        private EasyBuilderSystem mEasyBuilderSystem = null;
        private Action<bool> mEditRegionCompleted = null;
        private SolmetorCellLocation mRegionLocation;
        private bool mIsDefaultRegionFullImage = false;
        /// <summary>
        /// A UserControl that allows editing a SolmetorCellEditRegion's Location, Height, Width, and Angle by dragging them on the image display.
        /// </summary>
        public EditRegionControl()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases all resources used by this UserControl.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing Display unbinds the OK and Cancel actions from the display, so the
                // display no longer holds references to this control's buttons after disposal.
                Display = null;
                EasyBuilderSystem = null;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets the display associated with this UserControl.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set
            {
                // Existing bindings are removed before rebinding, so assigning a new display never
                // leaves OK/Cancel bound to two displays at once; assigning null just unbinds.
                if (mDisplay != null)
                    mActionObjectList.UnbindAll();

                mDisplay = value;

                if (mDisplay != null)
                {
                    // OK and Cancel are bound to the display's accept and cancel edit commands, so
                    // clicking them ends the edit started in StartEditRegion and triggers
                    // EditRegionCompleted.
                    mActionObjectList.Bind(mDisplay.Edit.AcceptChanges, new UIAction(btnOK));
                    mActionObjectList.Bind(mDisplay.Edit.CancelChanges, new UIAction(btnCancel));
                }
            }
        }

        /// <summary>
        /// Gets or sets the EasyBuilderSystem associated with this UserControl.
        /// </summary>
        public EasyBuilderSystem EasyBuilderSystem
        {
            get { return mEasyBuilderSystem; }
            set 
            { 
                mEasyBuilderSystem = value;

                // The visibility of this button depends on whether LiteUI is being used.
                btnReset.Visible = (mEasyBuilderSystem != null && mEasyBuilderSystem.IsLiteUISupported);
            }
        }

        /// <summary>
        /// Gets or sets if the default edit region is the full image.
        /// </summary>
        public bool IsDefaultRegionFullImage
        {
            get { return mIsDefaultRegionFullImage; }
            set { mIsDefaultRegionFullImage = value; }
        }
        
        /// <summary>
        /// Gets or sets the text for the Instructions label.
        /// </summary>
        public string InstructionsText
        {
            get { return lblInstructions.Text; }
            set { lblInstructions.Text = value; }
        }

        /// <summary>
        /// Start editing the region.
        /// </summary>
        /// <param name="regionLocation">The location of the region to edit.</param>
        /// <param name="editRegionCompleted">The callback to inform the caller that the edit has completed.</param>
        public void StartEditRegion(SolmetorCellLocation regionLocation, Action<bool> editRegionCompleted)
        {
            // Save the region location, and the callback for when edit completes. 
            mRegionLocation = regionLocation;
            // The callback is stored and later invoked unconditionally, so StartEditRegion must be
            // given a non-null callback.
            mEditRegionCompleted = editRegionCompleted;

            // Get the region and convert the graphic to a SolmetorDisplayableRegion.
            // The SolmetorDisplayableRegion is required to use the display edit command.
            SolmetorCellEditRegion region = mEasyBuilderSystem.InSight.Results.Cells[mRegionLocation] as SolmetorCellEditRegion;
            // The cell must hold a SolmetorCellEditRegion; otherwise the "as" cast yields null and this
            // line throws. EasyBuilderSystem must also be set before this call.
            SolmetorGraphicRegion graphicRegion = new SolmetorGraphicRegion(region.Location, region.GraphicLocation, region.Height, region.Width, region.Angle, region.Curve, string.Empty);
            SolmetorEditableDisplayGraphic displayGraphic = new SolmetorDisplayableRegion(graphicRegion);
            // Copying the cell's edit flags keeps the user limited to the same handles (move,
            // resize, rotate) the cell itself allows.
            displayGraphic.EditFlags = region.EditFlags;
            displayGraphic.Color = System.Drawing.Color.Cyan; // Set a non-default color, so this isn't guaranteed to be overwritten.
            displayGraphic.SelectedColor = System.Drawing.Color.Magenta; // Set a non-default color, so this isn't guaranteed to be overwritten.
            // Edit bounds keep dragging within the limits EasyBuilderSystem reports.
            displayGraphic.EditBounds = mEasyBuilderSystem.GetEditBounds();
            displayGraphic.Visible = true;

            // Display the edit graphic.
            List<SolmetorEditableDisplayGraphic> displayGraphics = new List<SolmetorEditableDisplayGraphic>();
            displayGraphics.Add(displayGraphic);
            // This single graphic is both the only edited graphic and the one with focus, which is
            // why the completion handler expects exactly one result and btnReset_Click can read it
            // from FocusGraphic.
            mEasyBuilderSystem.Display.EditInternalGraphics(displayGraphics, displayGraphic, null, EditRegionCompleted);
        }

        /// <summary>
        /// Called when the edit region has completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">The <see cref="Cognex.InSight.Controls.Display.SolmetorEditEventArgs"/> instance containing the event data.</param>
        private void EditRegionCompleted(object sender, SolmetorEditEventArgs e)
        {
            bool success = false;
            // A cancelled edit, or a result of any other type, leaves success false; the cell is
            // not written but the caller is still notified.
            if (e.Accept && (e.Value is ISolmetorEditableDisplayGraphic[]))
            {
                ISolmetorEditableDisplayGraphic[] editedGraphics = e.Value as ISolmetorEditableDisplayGraphic[];
                if (editedGraphics.Length == 1)
                {
                    ISolmetorEditableDisplayGraphic editedGraphic = editedGraphics[0];
                    SolmetorCellLocation cellLoc = mRegionLocation;
                    // Only a valid saved location is written back, so a default or invalid
                    // SolmetorCellLocation never reaches SetEditGraphic.
                    if (editedGraphic != null && editedGraphic is SolmetorDisplayableRegion && cellLoc.IsValid)
                    {
                        success = true;

                        // Update the edit graphic.
                        SolmetorDisplayableRegion displayGraphic = editedGraphic as SolmetorDisplayableRegion;
                        // The cell location is taken from the saved mRegionLocation rather than
                        // the graphic, because the graphic here carries only the edited geometry.
                        SolmetorGraphicRegion graphicRegion = new SolmetorGraphicRegion(cellLoc, displayGraphic.Region.Location, displayGraphic.Region.Height, displayGraphic.Region.Width, displayGraphic.Region.Angle, displayGraphic.Region.Curve, string.Empty);
                        mEasyBuilderSystem.InSight.SetEditGraphic(graphicRegion);
                    }
                }
            }

            // Notify the caller that this edit is complete.
            mEditRegionCompleted(success);
        }

        /// <summary>
        /// Reset the region edit graphic to original settings.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The EventArgs.</param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Only the focused graphic on the display changes; nothing reaches the cell until OK
            // is pressed and EditRegionCompleted runs.
            SolmetorGraphicRegion region = mEasyBuilderSystem.Display.InteractiveGraphics.FocusGraphic.InSightGraphic as SolmetorGraphicRegion;
            if (region != null)
            {
                if (mIsDefaultRegionFullImage)
                {
                    // The default region is the full image, so get the full sensor resolution. (aka the max possible resolution)
                    Cognex.InSight.Internal.SolmetorModelConfigResolution resolution = mEasyBuilderSystem.GetCurrentSensorResolution();
                    
                    if (resolution != null)
                    {
                        // Set the Edit Region graphic to the new resolution and reset its location.
                        region.Height = resolution.Height;
                        region.Width = resolution.Width;
                        // Full-image reset anchors the region at the image origin; for example, a
                        // 640x480 sensor gives a region 640 wide and 480 high at (0, 0).
                        region.Location = new SolmetorImageLocation(0, 0);
                    }
                }
                else
                {
                    // The software will use the default region as the edit region. 
                    Cognex.InSight.Sensor.SolmetorDefaultRegion defaultRegion = mEasyBuilderSystem.InSight.Sensor.GetDefaultRegion();
                    
                    // Set the Edit Region graphic to the new resolution and reset its location.
                    region.Height = defaultRegion.Height;
                    region.Width = defaultRegion.Width;
                    // SolmetorImageLocation is built row first, so Y comes before X here, matching the
                    // (0, 0) origin above.
                    region.Location = new SolmetorImageLocation(defaultRegion.Y, defaultRegion.X);
                }
                
                // Handles are redrawn so the moved and resized region shows at once without a
                // further drag.
                mEasyBuilderSystem.Display.InteractiveGraphics.RefreshEditHandles(true);
            }
        }
    }
}
