/*
 * Code-behind for the side-by-side diff view that keeps the two document viewers scrolled
 * together. When one viewer moves vertically, the inner ScrollViewer of the other viewer is moved
 * to the same offset, capped at that viewer's own scrollable height.
 */
using System.Windows.Controls;

namespace Cognex.Diff.UI
{
    public partial class FileDiffControl : UserControl
    {
        public FileDiffControl()
        {
            InitializeComponent();
        }
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only vertical movement is mirrored; a change with no vertical movement returns here.
            if (e.VerticalChange == 0)
            {
                return;
            }
            ScrollViewer childOfType;
            if (sender == LeftDocument)
            {
                childOfType = RightDocument.GetChildOfType<ScrollViewer>();
            }
            else
            {
                childOfType = LeftDocument.GetChildOfType<ScrollViewer>();
            }
            if (childOfType != null)
            {
                // A viewer held at its bottom does not pull back a taller viewer already beyond it.
                if (e.VerticalOffset >= e.ExtentHeight - e.ViewportHeight && childOfType.VerticalOffset > e.VerticalOffset)
                {
                    return;
                }
                double verticalOffset;
                // Example: if the left viewer is at 900 and the right can only scroll to 600, the
                // right viewer is set to 600.
                if (e.VerticalOffset > childOfType.ScrollableHeight)
                {
                    verticalOffset = childOfType.ScrollableHeight;
                }
                else
                {
                    verticalOffset = e.VerticalOffset;
                }
                childOfType.ScrollToVerticalOffset(verticalOffset);
            }
        }
    }
}
