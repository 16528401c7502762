/*
 * Exposes a menu action that moves the selection one layer back via WebHMIActions.SendBackward.
 * The constructor places it under "Alignment_Layering_" with its label, tooltip and icon.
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
   class SendBackwardAction : HMIAction
   {
      [ImportingConstructorAttribute]
      public SendBackwardAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
          : base(modeProvider, documentManager)
      {
         // The label resource Send_Backward differs from the tooltip resource SendBackward. Keep
         // both when renaming strings.
         DisplayName = Resources.Send_Backward;
         Path = "Alignment_Layering_";
         Position = 0.2;
         ToolTip = Resources.SendBackward;
         Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/WebHMI/UI/Resources/Icons/Send_Back_32.png")); //$NON-NLS-1$
      }

      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
         // The layer change itself is done entirely by the static WebHMIActions helper.
         WebHMIActions.SendBackward();
      }
   }
}
