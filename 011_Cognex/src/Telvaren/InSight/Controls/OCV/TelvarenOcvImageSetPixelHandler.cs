using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// The delegate that is passed to the image editor set pixel command.
    /// </summary>
    /// <param name="point">The point in the image.</param>
    /// <param name="color">The <see cref="TelvarenColor"/> color to set the pixel to.</param>
    public delegate void TelvarenOcvImageSetPixelHandler(TelvarenVector2 point, TelvarenColor color);
}
