/*
 * Draws a set of graphics over a copy of an image and returns the result as a new bitmap. The
 * array overload copies the source into a fresh Bitmap, wraps a Graphics for that bitmap in an
 * image buffer, and builds an EasyBuilderPictureDisplayContext from the image, buffer and system.
 * It then paints each graphic in array order, so later graphics draw over earlier ones. The
 * single-graphic overload wraps its argument in a one-element array and delegates.
 */
using Cognex.InSight.Graphic;
using Cognex.InSight;
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    class EasyBuilderPictureBoxImage
    {
        public static Image CreateImage(SolmetorGraphicImage image, SolmetorDisplayableGraphic[] graphics, EasyBuilderSystem system)
        {
                Bitmap img;
                // The converted bitmap is disposed as soon as it has been copied, so the returned
                // bitmap does not depend on it.
                using (Image source = image.Image.ToBitmap())
                {
                    img = new Bitmap(source);
                }
                using (Graphics g = Graphics.FromImage(img))
                {
                    ISolmetorImageBuffer buffer = SolmetorImageBuffer.FromGraphics(g);

                    EasyBuilderPictureDisplayContext context = new EasyBuilderPictureDisplayContext(image, buffer, system);
                    foreach (SolmetorDisplayableGraphic graphic in graphics)
                    {
                        // This sets the property on the caller's own region object, so its axis
                        // labels stay off after this call returns.
                        if (graphic is SolmetorDisplayableRegion )
                        {
                            (graphic as SolmetorDisplayableRegion).DisplayAxisLabels = SolmetorDisplayableRegion.AxisLabel.None;
                        }
                        graphic.Paint(buffer, context);
                    }
                }
                // Painting is finished once the Graphics above has been disposed; the caller owns
                // the returned bitmap.
                return img;
        }

        public static Image CreateImage(SolmetorGraphicImage image, SolmetorDisplayableGraphic graphic, EasyBuilderSystem system)
        {
            SolmetorDisplayableGraphic[] graphics = new SolmetorDisplayableGraphic[]{ graphic };
            return CreateImage(image, graphics, system);
        }

    }
}
