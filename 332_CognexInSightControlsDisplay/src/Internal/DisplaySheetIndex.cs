using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Indicates the currently displayed sheet as the zero-based index.
    /// </summary>
    internal sealed class DisplaySheetIndex : DynamicValueInt32
    {
        internal DisplaySheetIndex()
        {
            // The display starts on the first sheet.
            Value = 0;
        }
    }
}
