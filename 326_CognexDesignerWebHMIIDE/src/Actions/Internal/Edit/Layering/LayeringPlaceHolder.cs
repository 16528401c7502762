/*
 * Declares an exported layering entry whose ExecuteAction does nothing and which sets no
 * properties of its own.
 */
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Layering
{
   /// <summary>
   /// Without a constructor, whatever display data this entry has must come from HMIAction.
   /// </summary>
   [Export(typeof(IMenuAction))]
   class LayeringPlaceHolder : HMIAction
   {
      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
      }
   }
}
