using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// This structure holds additional parameters used in the
	/// IInteractiveGraphicsDisplay.AddInteractiveGraphics method.
	/// </summary>
	public struct InteractiveGraphicsDisplayParameters
    {
        /// <summary>
        /// Nullable so that a default struct, whose fields are all zeroed, reads back as
        /// SolmetorCellLocation.Invalid instead of a zero-valued location that could look like a real
        /// cell.
        /// </summary>
        private SolmetorCellLocation? mCellLocation;

        /// <summary>
        /// Triggered when the user requests that a shape be moved,
        /// dragged to a new location, or changes in size.
        /// </summary>
        public SolmetorEditEventHandler GraphicChangedHandler;

        /// <summary>
        /// Triggered as each shape is completely edited.
        /// </summary>
        public SolmetorEditEventHandler EditCompletedHandler;

        /// <summary>
        /// Triggered if the user clicks on a shape, rather than dragging
        /// it anywhere.
        /// </summary>
        public SolmetorEditEventHandler MouseDownHandler;

        /// <summary>
        /// When this value is set to true, the host application
        /// will be notified via the EditCompletedHandler event
        /// when the user is no longer editing the specific shape.
        /// </summary>
        public bool RaiseEditGraphicsCompleted;

        /// <summary>
        /// Indicates that the interactive graphics provided by the host
        /// application should be handled as though the application is
        /// configuring a SingleRunContext.
        /// </summary>
        public bool RunSingleRunContext;

        /// <summary>
        /// Indicates the cell in which any changes to the modified shapes
        /// will be placed. Returns SolmetorCellLocation.Invalid when not set.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get
            {
                // The null-coalesce turns "never set" into Invalid; callers should compare against
                // SolmetorCellLocation.Invalid rather than assume a location was assigned.
                return this.mCellLocation ?? SolmetorCellLocation.Invalid;
            }
            set
            {
                // Once set, even to Invalid itself, the value is stored and returned as is.
                this.mCellLocation = value;
            }
        }

        /// <summary>
        /// An internal flag used to signal that the result displays
        /// are only responsible for editing graphics that belong to image
        /// and cell results.
        /// </summary>
        internal bool EditingCellGraphics;

        /// <summary>
        /// Indicates that the respective images and shapes are
        /// never magnified.
        /// </summary>
        public bool IgnoreImageMagnify;
    }
}
