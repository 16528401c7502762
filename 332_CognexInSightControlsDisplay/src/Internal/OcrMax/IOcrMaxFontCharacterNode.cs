/*
 * A font tree node for one character that exposes its data and renders it to a bitmap of a given
 * size.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System.Drawing;
    using static Cognex.InSight.Internal.OcrMaxFont;

    public interface IOcrMaxFontCharacterNode : IOcrMaxFontNode
    {
        Bitmap CreateCharacterImage(Size imageSize);

        Character Data { get; }
    }
}
