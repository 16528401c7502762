/*
 * Exposes a menu action that pushes the selection to the bottom layer by calling
 * WebHMIActions.SendToBottom. Its constructor supplies the label, tooltip, icon and position.
 */
using System;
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
   class SendToBackAction : HMIAction
   {
      [ImportingConstructorAttribute]
      public SendToBackAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
          : base(modeProvider, documentManager)
      {
         DisplayName = Resources.SendToBa_ck;
         Path = "Alignment_Layering_";
         // Among the layering actions, 0.1 here, 0.2 for send backward and 0.4 for bring to front
         // keep each entry's Position distinct on the shared path.
         Position = 0.1;
         ToolTip = Resources.SendToBack;
         Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/WebHMI/UI/Resources/Icons/Send_To_Back_32.png")); //$NON-NLS-1$
      }

      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
         // The menu wording says "back" but the helper is SendToBottom. Both refer to the same
         // operation.
         WebHMIActions.SendToBottom();
      }
   }
}
