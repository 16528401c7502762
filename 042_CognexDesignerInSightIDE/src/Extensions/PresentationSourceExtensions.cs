using System.Windows;
using System.Windows.Media;

namespace Cognex.Extensions
{
    /// <summary>
    /// The presentation source of a WPF element (part 042's designer display interop calls it; no part held it).
    /// </summary>
    public static class PresentationSourceExtensions
    {
        /// <summary>
        /// The presentation source that shows the visual; null for a null visual or one not connected to any.
        /// </summary>
        public static PresentationSource ToPresentationSource(this Visual visual)
        {
            return visual == null ? null : PresentationSource.FromVisual(visual);
        }
    }
}
