using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Convenience class for containing a pixel edit.
    /// </summary>
    public class TelvarenOcvImageEditPixel
    {
        /// <summary>
        /// Initialize a new instance of <see cref="TelvarenOcvImageEditPixel"/>.
        /// </summary>
        /// <param name="previousColor">The previous color of the pixel, used to undo the edit.</param>
        /// <param name="newColor">The new color of the pixel, used to execute or redo the edit.</param>
        /// <param name="imagePt">The image Sub-Pixel graph point of the pixel to be edited.</param>
        public TelvarenOcvImageEditPixel( TelvarenColor previousColor, TelvarenColor newColor, TelvarenVector2 imagePt)
        {
            // The caller supplies the previous color; it is not read from the image here, so it
            // must be captured before the pixel is changed.
            _previousColor = previousColor;
            _newColor = newColor;
            _imagePt = imagePt;
        }

        /// <summary>
        /// Pixel color before the edit.
        /// </summary>
        public TelvarenColor PreviousColor
        {
            get
            {
                return _previousColor;
            }
        }

        /// <summary>
        /// Pixel color after the edit.
        /// </summary>
        public TelvarenColor NewColor
        {
            get
            {
                return _newColor;
            }
        }

        /// <summary>
        /// Point of the pixel in the image subpixel graph.
        /// </summary>
        public TelvarenVector2 ImagePt
        {
            get
            {
                return _imagePt;
            }
        }

        private readonly TelvarenColor _previousColor;
        private readonly TelvarenColor _newColor;
        /// <summary>
        /// All fields are readonly and set only in the constructor, so an edit cannot change after
        /// it is recorded in a command.
        /// </summary>
        private readonly TelvarenVector2 _imagePt;
    }
}
