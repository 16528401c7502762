/*
 * Decides where AvalonDock places newly shown anchorables and documents. Anchorables headed for a
 * docked container go into the anchorable pane whose Name equals Constants.InspectorId. Documents
 * go into the first document pane found in the layout. Whenever a method returns false, AvalonDock
 * falls back to its default placement.
 */
using Xceed.Wpf.AvalonDock.Layout;
using System.Linq;
using Xceed.Wpf.AvalonDock;

namespace Cognex.Designer.IDE.Documents.Internal
{
    class LayoutInitializer : ILayoutUpdateStrategy
    {
        public bool BeforeInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableToShow, ILayoutContainer destinationContainer)
        {
            // A null destination, or one inside a floating window, is left to the default
            // placement, so floating windows keep their own content.
            if (destinationContainer == null)
                return false;
            if (destinationContainer.FindParent<LayoutFloatingWindow>() != null)
                return false;
            return InsertInAnchorablePane(layout, anchorableToShow, Constants.InspectorId);
        }

        public void AfterInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableShown) { }

        public bool BeforeInsertDocument(LayoutRoot layout, LayoutDocument anchorableToShow, ILayoutContainer destinationContainer)
        {
            // Descendents order decides which document pane wins when several exist. The first one
            // found always receives the document.
            var pane = layout.Descendents().OfType<LayoutDocumentPane>().FirstOrDefault();
            if (pane == null)
                return false;
            else
            {
                pane.Children.Add(anchorableToShow);
                return true;
            }
        }

        public void AfterInsertDocument(LayoutRoot layout, LayoutDocument anchorableShown) { }

        private bool InsertInAnchorablePane(LayoutRoot layout, LayoutAnchorable anchorable, string paneName)
        {
            // If no anchorable pane carries the name, nothing is added and false hands the
            // anchorable back to AvalonDock.
            var anchorablePane = layout.Descendents().OfType<LayoutAnchorablePane>().FirstOrDefault(pane => pane.Name == paneName);
            if (anchorablePane != null)
            {
                anchorablePane.Children.Add(anchorable);
                return true;
            }
            return false;
        }
    }
}
