namespace Cognex.Designer.IDE.Documents.Internal
{
   using System.Linq;
   using AvalonDock.Layout;

   internal class LayoutInitializer : ILayoutUpdateStrategy
   {
      public bool BeforeInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableToShow, ILayoutContainer destinationContainer)
      {
         //AvalonDock does not remember which side a tool was docked to last time a
         //panel was closed, so we add this logic to re-dock tools where users expect
         //them to be.

         if (destinationContainer != null
            && destinationContainer.FindParent<LayoutFloatingWindow>() != null) //floating
         {
            // Returning false lets AvalonDock place panels headed for a floating window itself.
            return false;
         }

         return InsertInAnchorablePane(layout, anchorableToShow, Properties.Resources.ToolsPane);
      }

      public void AfterInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableShown)
      {
      }

      public bool BeforeInsertDocument(LayoutRoot layout, LayoutDocument anchorableToShow, ILayoutContainer destinationContainer)
      {
         // Documents always go into the first document pane found, even when the layout holds
         // several; with none, AvalonDock places them.
         LayoutDocumentPane documentPane =
            layout.Descendents().OfType<LayoutDocumentPane>().FirstOrDefault();

         if (documentPane != null)
         {
            // Add it to the document's pane
            documentPane.Children.Add(anchorableToShow);
            return true;
         }

         return false;
      }

      public void AfterInsertDocument(LayoutRoot layout, LayoutDocument anchorableShown)
      {
      }

      private bool InsertInAnchorablePane(LayoutRoot layout, LayoutAnchorable anchorableToShow, string panelName)
      {
         // Only the first pane whose Name matches is used; with no match, false hands placement
         // back to AvalonDock.
         var anchorablePane = layout.Descendents().OfType<LayoutAnchorablePane>()
            .FirstOrDefault(d => d.Name == panelName);

         if (anchorablePane != null)
         {
            anchorablePane.Children.Add(anchorableToShow);

            return true;
         }
         return false;
      }
   }
}
