using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Data structure to encapsulate display settings that are internal to
    /// the <see cref="SolmetorInSightDisplay"/> and are not configurable by the user.
    /// </summary>
    public struct SolmetorInSightImageDisplayProperties
    {
        /// <summary>
        /// Gets or sets the <see cref="SolmetorDisplayZoom"/> for the <see cref="SolmetorInSightDisplay"/>.
        /// </summary>
        public SolmetorDisplayZoom ImageZoomMode { get; set; }

        /// <summary>
        /// Gets or sets the current scale of the image in the <see cref="SolmetorInSightDisplay"/>.
        /// </summary>
        public double ImageScale { get; set; }

        /// <summary>
        /// Gets or sets the image orientation for the <see cref="SolmetorInSightDisplay"/>.
        /// </summary>
        public SolmetorImageOrientation ImageOrientation { get; set; }

        /// <summary>
        /// Gets or sets the opacity of the grid displayed on top of the image in the 
        /// <see cref="SolmetorInSightDisplay"/>.
        /// </summary>
        public double GridOpacity { get; set; }

        /// <summary>
        /// Gets or sets the scale of the grid displayed on top of the image in the
        /// <see cref="SolmetorInSightDisplay"/>.
        /// </summary>
        public double GridScale { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the display grid is visible.
        /// </summary>
        public bool ShowGrid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the image saturation is visible.
        /// </summary>
        public bool ShowImageSaturation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether graphical overlays are visible.
        /// </summary>
        public bool ShowGraphics { get; set; }

        /// <summary>
        /// Scroll position of the image in the display.
        /// </summary>
        public System.Drawing.Point ScrollOffset { get; set; }

        /// <summary>
        /// Kind of splitter used by the display.
        /// </summary>
        public SolmetorSplitterType SplitterType { get; set; }

        /// <summary>
        /// Position of the splitter of the kind held in SplitterType.
        /// </summary>
        public int SplitterPosition { get; set; }
    }
}
