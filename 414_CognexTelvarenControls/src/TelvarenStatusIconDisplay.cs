using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// New control to simply display the status icon.
    /// </summary>
    public class TelvarenStatusIconDisplay : TelvarenControl
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public TelvarenStatusIconDisplay()
            : base()
        {
            // The icon starts as Failure with the default style; 40 is the size passed for every
            // status image.
            _statusImage = TelvarenDrawing.GetStatusImage(this._statusLevelStyle, this._statusLevel, 40);
        }

        /// <summary>
        /// Shows a status level (good, bad, caution, idle).
        /// </summary>
        public TelvarenStatusLevelStyle StatusLevelStyle
        {
            get
            {
                return _statusLevelStyle;
            }
            set
            {
                // The image is rebuilt only on a real change, and the repaint follows it.
                if (_statusLevelStyle != value)
                {
                    _statusLevelStyle = value;
                    // Set the new status image
                    _statusImage = TelvarenDrawing.GetStatusImage(this._statusLevelStyle, this._statusLevel, 40);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Shows a status level (good, bad, caution, idle).
        /// </summary>
        public TelvarenStatusLevel StatusLevel
        {
            get
            {
                return _statusLevel;
            }
            set
            {
                if (_statusLevel != value)
                {
                    _statusLevel = value;
                    // Set the new status image
                    _statusImage = TelvarenDrawing.GetStatusImage(this._statusLevelStyle, this._statusLevel, 40);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Respond to a paint by painting the status image
        /// </summary>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            // Paint Status
            if (this._statusImage != null)
            {
                TelvarenRectangleF paintBounds =
                    new TelvarenRectangleF(0, 0, this.Width, this.Height);

                // The image is stretched from its own bounds to the full control size.
                surface.DrawImageTransparent(_statusImage, paintBounds,
                    _statusImage.Bounds, TelvarenColors.Empty);
            }
        }

        #region Private / Protected Fields

        private ITelvarenImage _statusImage;
        private TelvarenStatusLevelStyle _statusLevelStyle;
        /// <summary>
        /// Starts as Failure so an unset display never shows a good status.
        /// </summary>
        private TelvarenStatusLevel _statusLevel = TelvarenStatusLevel.Fail;

        #endregion
    }
}
