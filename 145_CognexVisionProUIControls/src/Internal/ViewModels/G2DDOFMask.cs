using MivaNix;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    /// <summary>
    /// The groups of a rectangle's degrees of freedom that the rectangle edit asks about (no part held them):
    /// moving it (its position) and resizing it (its size).
    /// </summary>
    internal static class G2DDOFMask
    {
        public const RectangleDOFConstants TranslationXY = RectangleDOFConstants.Position;
        public const RectangleDOFConstants Size = RectangleDOFConstants.Size;
    }
}
