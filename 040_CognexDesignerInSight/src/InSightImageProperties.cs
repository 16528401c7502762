/*
 * Holds the saved display settings of an inspection image view (zoom, scale, orientation, grid,
 * overlays, scroll position and splitter) as [Saved] properties. The private constructor fills in
 * defaults, and instances come from two factories: one builds from a spreadsheet flag, the other
 * copies every value from a SolmetorInSightImageDisplayProperties. A third static method copies
 * the values back into a new display-properties object. Equals compares all eleven settings, so
 * two instances built from the same values compare equal.
 */
using System;
using System.Linq;
using System.Drawing;
using Cognex.Designer.Core;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;

namespace Cognex.Designer.InSight
{
    /// <summary>
    /// Inspection view image properties class.
    /// </summary>
    [TypeName("InSightImageProperties")]
    public class InSightImageProperties
    {
        /// <summary>
        /// Private, so code outside this class must go through the CreateImageProperties factories
        /// to get an instance.
        /// </summary>
        private InSightImageProperties()
        {
            // A Fit zoom with a scale of 1.0 is the starting view before any user zoom is
            // restored.
            ImageZoomMode = SolmetorDisplayZoom.Fit;
            ImageScale = 1.0;
            ImageOrientation = SolmetorImageOrientation.Normal;
            // The grid starts at 75% opacity and is shown unless a factory overrides ShowGrid.
            GridOpacity = 0.75;
            GridScale = 1.0;
            ShowGrid = true;
            // Saturation highlighting is the one overlay that starts off.
            ShowImageSaturation = false;
            ShowGraphics = true;
            // Point.Empty is (0, 0), so the view starts unscrolled.
            ScrollOffset = Point.Empty;
            SplitterType = SolmetorSplitterType.None;
            // Position 0 goes with SplitterType None, meaning no split view.
            SplitterPosition = 0;
        }

        /// <summary>
        /// Zoom mode.
        /// </summary>
        [Saved]
        public SolmetorDisplayZoom ImageZoomMode { get; set; }

        /// <summary>
        /// Image scale.
        /// </summary>
        [Saved]
        public double ImageScale { get; set; }

        /// <summary>
        /// Image orientation.
        /// </summary>
        [Saved]
        public SolmetorImageOrientation ImageOrientation { get; set; }

        /// <summary>
        /// Grid opacity.
        /// </summary>
        [Saved]
        public double GridOpacity { get; set; }

        /// <summary>
        /// Grid scale.
        /// </summary>
        [Saved]
        public double GridScale { get; set; }

        /// <summary>
        /// Show grid flag.
        /// </summary>
        [Saved]
        public bool ShowGrid { get; set; }

        /// <summary>
        /// Show image saturation flag.
        /// </summary>
        [Saved]
        public bool ShowImageSaturation { get; set; }

        /// <summary>
        /// Show graphics flag.
        /// </summary>
        [Saved]
        public bool ShowGraphics { get; set; }

        /// <summary>
        /// Scroll offset.
        /// </summary>
        [Saved]
        public Point ScrollOffset { get; set; }

        /// <summary>
        /// Splitter type.
        /// </summary>
        [Saved]
        public SolmetorSplitterType SplitterType { get; set; }

        /// <summary>
        /// Splitter position.
        /// </summary>
        [Saved]
        public int SplitterPosition { get; set; }

        /// <summary>
        /// Determines whether two specified Object instances are equal.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>True of values are equal.</returns>
        public override bool Equals(object obj)
        {
            // The as cast gives null for a null argument or any other type, so Equals returns
            // false instead of throwing.
            var props = obj as InSightImageProperties;

            // Doubles are compared with ==, so ImageScale, GridOpacity and GridScale must match
            // exactly; Point equality checks both X and Y.
            return props != null && ImageZoomMode == props.ImageZoomMode &&
                                    ImageScale == props.ImageScale &&
                                    ImageOrientation == props.ImageOrientation &&
                                    GridOpacity == props.GridOpacity &&
                                    GridScale == props.GridScale &&
                                    ShowGrid == props.ShowGrid &&
                                    ShowImageSaturation == props.ShowImageSaturation &&
                                    ShowGraphics == props.ShowGraphics &&
                                    ScrollOffset == props.ScrollOffset &&
                                    SplitterType == props.SplitterType &&
                                    SplitterPosition == props.SplitterPosition;
        }

        /// <summary>
        /// Image properties factory.
        /// </summary>
        /// <param name="spreadsheet">spreadsheet flag.</param>
        public static InSightImageProperties CreateImageProperties(bool spreadsheet)
        {
            // The one flag drives both ShowGrid and ShowGraphics, and every other value keeps its
            // constructor default; for example, false gives Fit zoom, scale 1.0, opacity 0.75, and
            // no grid or graphics.
            var properties = new InSightImageProperties {ShowGrid = spreadsheet, ShowGraphics = spreadsheet};
            return properties;
        }

        /// <summary>
        /// Image properties factory.
        /// </summary>
        /// <param name="displayProperties">The display properties to build from.</param>
        /// <returns>InSightImageProperties</returns>
        public static InSightImageProperties CreateImageProperties(SolmetorInSightImageDisplayProperties displayProperties)
        {
            // The defaults set here are all overwritten below; a null displayProperties throws
            // NullReferenceException on the first copy.
            var properties = new InSightImageProperties();

            properties.ImageZoomMode = displayProperties.ImageZoomMode;
            properties.ImageScale = displayProperties.ImageScale;
            properties.ImageOrientation = displayProperties.ImageOrientation;
            properties.GridOpacity = displayProperties.GridOpacity;
            properties.GridScale = displayProperties.GridScale;
            properties.ShowGrid = displayProperties.ShowGrid;
            properties.ShowImageSaturation = displayProperties.ShowImageSaturation;
            properties.ShowGraphics = displayProperties.ShowGraphics;
            properties.ScrollOffset = displayProperties.ScrollOffset;
            properties.SplitterType = displayProperties.SplitterType;
            properties.SplitterPosition = displayProperties.SplitterPosition;

            return properties;
        }

        /// <summary>
        /// Convert an InSightImageProperties object to a SolmetorInSightImageDisplayProperties object.
        /// </summary>
        /// <param name="properties">The InSightImageProperties object to convert.</param>
        /// <returns>The converted SolmetorInSightImageDisplayProperties object.</returns>
        public static SolmetorInSightImageDisplayProperties CreateImageDisplayProperties(InSightImageProperties properties)
        {
            // Copies the same eleven values as the factory above, so the two directions stay
            // matched; a new saved property needs adding to both methods and to Equals. A null
            // argument throws NullReferenceException on the first read.
            var imageDisplayProperties = new SolmetorInSightImageDisplayProperties();

            imageDisplayProperties.ImageZoomMode = properties.ImageZoomMode;
            imageDisplayProperties.ImageScale = properties.ImageScale;
            imageDisplayProperties.ImageOrientation = properties.ImageOrientation;
            imageDisplayProperties.GridOpacity = properties.GridOpacity;
            imageDisplayProperties.GridScale = properties.GridScale;
            imageDisplayProperties.ShowGrid = properties.ShowGrid;
            imageDisplayProperties.ShowImageSaturation = properties.ShowImageSaturation;
            imageDisplayProperties.ShowGraphics = properties.ShowGraphics;
            imageDisplayProperties.ScrollOffset = properties.ScrollOffset;
            imageDisplayProperties.SplitterType = properties.SplitterType;
            imageDisplayProperties.SplitterPosition = properties.SplitterPosition;

            return imageDisplayProperties;
        }
    }
}
