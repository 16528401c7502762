/*
 * Bundles what text drawing needs: a string format, a font, and foreground and background colors,
 * all read-only.
 */
namespace Cognex.Telvaren.Drawing
{
    public interface ITelvarenDrawingFormat
    {
        TelvarenStringFormat StringFormat { get; }
        ITelvarenFont Font { get; }
        TelvarenColor Foreground { get; }
        TelvarenColor Background { get; }
    }
}
