/*
 * Exposes an ungroup menu action that calls WebHMIActions.UngroupControls when run.
 */
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Group
{
   /// <summary>
   /// No constructor is declared, so this class sets no label, path, position, tooltip or image of
   /// its own.
   /// </summary>
   [Export(typeof(IMenuAction))]
   class UngroupControlsAction : HMIAction
   {
      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
         WebHMIActions.UngroupControls();
      }
   }
}
