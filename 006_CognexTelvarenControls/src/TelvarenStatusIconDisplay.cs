/*
 * Draws one status image, chosen by a status level style and a status level and stretched over the
 * whole control. The image is fetched at size 40 in the constructor and again whenever either
 * property changes to a new value, and each such change also requests a repaint.
 */
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenStatusIconDisplay : TelvarenControl
    {
        public TelvarenStatusIconDisplay()
        {
            // Field initializers run before this body, so the first image uses the default style
            // and the Fail level.
            _statusImage = TelvarenDrawing.GetStatusImage(_statusLevelStyle, _statusLevel, 40);
        }

        #region Private Fields

        private ITelvarenImage _statusImage;

        private TelvarenStatusLevelStyle _statusLevelStyle;

        /// <summary>
        /// Starts at Fail, so a new control shows the Fail image for the default style.
        /// </summary>
        private TelvarenStatusLevel _statusLevel = TelvarenStatusLevel.Fail;

        #endregion

        #region Properties

        public TelvarenStatusLevelStyle StatusLevelStyle
        {
            get
            {
                return _statusLevelStyle;
            }
            set
            {
                if (_statusLevelStyle != value)
                {
                    _statusLevelStyle = value;
                    _statusImage = TelvarenDrawing.GetStatusImage(_statusLevelStyle, _statusLevel, 40);
                    Invalidate();
                }
            }
        }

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
                    _statusImage = TelvarenDrawing.GetStatusImage(_statusLevelStyle, _statusLevel, 40);
                    Invalidate();
                }
            }
        }

        #endregion

        protected override void OnPaint(ITelvarenSurface surface)
        {

            // Nothing is drawn when no image is available. Otherwise the full image bounds are
            // scaled into 0, 0, Width, Height.
            if (_statusImage != null)
            {
                TelvarenRectangleF srcRect = new TelvarenRectangleF(0, 0, Width, Height);
                surface.DrawImageTransparent(_statusImage, srcRect, _statusImage.Bounds, TelvarenColors.Empty); 
            }
        }
    }
}
