/*
 * Picks a WPF style for each docked pane item: tool-window view models get ToolStyle, document
 * editors get DocumentStyle, and any other item falls back to the base StyleSelector.
 */
namespace Cognex.Designer.IDE.Documents.Internal
{
   using System.Windows;
   using System.Windows.Controls;
   using Cognex.Designer.IDE.ToolWindows.Internal;
   using Cognex.Designer.Editor;

   internal class PanesStyleSelector : StyleSelector
   {
      private Style _toolStyle;
      private Style _documentStyle;

      public Style ToolStyle
      {
         get { return _toolStyle; }
         set { _toolStyle = value; }
      }

      public Style DocumentStyle
      {
         get { return _documentStyle; }
         set { _documentStyle = value; }
      }

      public override Style SelectStyle(object item, DependencyObject container)
      {
         // Tool view models are tested first, so an item matching both types gets ToolStyle; a
         // null item matches neither and reaches the base call.
         if (item as ToolViewModelBase != null)
            return ToolStyle;

         if (item as DocumentEditor != null)
            return DocumentStyle;

         return base.SelectStyle(item, container);
      }
   }
}
