/*
 * Exposes a menu action that moves the selection one layer forward via WebHMIActions.BringForward.
 */
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Layering
{
   [Export(typeof(IMenuAction))]
   class BringForwardAction : HMIAction
   {
      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
         // Like the ungroup action, this class declares no constructor, so only execution is
         // defined here.
         WebHMIActions.BringForward();
      }
   }
}
