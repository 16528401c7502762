/*
 * An explorer tree node, exported through MEF as a SystemBaseNode, that shows a fixed label,
 * description and icon, has no children, and opens a centered dialog as its default action. The
 * help topic and the icon's URI are read by index from a shared string table through
 * GetResourceValue. The default action first checks the node's CanExecuteDefaultAction flag.
 */
using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Resources.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Resources = Cognex.Designer.Resources.IDE.Properties.Resources;

namespace SystemNodes
{
   /// <summary>
   /// Exported under the base type, so it is found together with other parts that use that
   /// contract.
   /// </summary>
   [Export (typeof (SystemBaseNode))]
   internal class SystemResourceNode : SystemBaseNode
   {
      #region Overrides of TreeNodeBase

      public override string Text
      {
         get
         {
            return Resources.Resources_;
         }
      }
      public override string HelpTopic
      {
         get
         {
            // Looked up on every read; the value is not cached.
            return GetResourceValue(714);
         }
      }
      public override string Description
      {
         get
         {
            return GetDescriptionResource();
         }
      }

      public override string DefaultActionName
      {
         get
         {
            return Resources.Edit;
         }
      }

      #endregion // Overrides of TreeNodeBase

      #region Overrides of ExplorerBaseNode

      public override ImageSource Icon
      {
         get
         {
            // The table string must be an absolute URI or the Uri constructor throws; the image is
            // loaded again on each read.
            return LoadImage(new Uri(GetResourceValue(736)));
         }
      }

      /// <summary>
      /// Returning false keeps this node a leaf in the tree.
      /// </summary>
      public override bool CanHaveChildren()
      {
         return false;
      }

      public override void ExecuteDefaultAction()
      {
         // When the flag is false nothing happens, with no message to the user.
         if (IsDefaultActionEnabled(this))
            ShowSystemResourceDialog();
      }

      #endregion // Overrides of ExplorerBaseNode

      #region Action Handlers

      private void ShowSystemResourceDialog()
      {
         // A new dialog instance is built on each call.
         WindowManager.ShowCenteredDialog(new SystemResourceDialog());
      }

      #endregion // Action Handlers

      #region Helpers

      internal static string GetResourceValue(int index)
      {
         // Shared by HelpTopic and Icon; the looked-up entry is cast to string.
         return (string)ResourceStore.StringTable.GetString(index);
      }

      internal static string GetDescriptionResource()
      {
         return Resources.AddRemoveSystemResourcesImagesVideo;
      }

      internal static ImageSource LoadImage(Uri uri)
      {
         return AssemblyResourceLoader.GetImage(uri);
      }

      internal static bool IsDefaultActionEnabled(ExplorerBaseNode node)
      {
         // Accepts any node, so the check is not tied to this class.
         return node.CanExecuteDefaultAction;
      }

      #endregion // Helpers
   }
}
