/*
 * Exposes a layering menu action that raises the selection to the top through
 * WebHMIActions.BringToTop. The constructor fills in the label, tooltip, icon and a position under
 * "Alignment_Layering_".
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
   class BringToFrontAction : HMIAction
   {
      /// <summary>
      /// The composition container builds this action and supplies the mode provider and document
      /// manager. Those are passed unchanged to HMIAction.
      /// </summary>
      [ImportingConstructorAttribute]
      public BringToFrontAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
          : base(modeProvider, documentManager)
      {
         DisplayName = Resources.BringToFro_nt;
         Path = "Alignment_Layering_";
         Position = 0.4;
         ToolTip = Resources.BringToFront;
         Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/WebHMI/UI/Resources/Icons/Bring_To_Front_32.png")); //$NON-NLS-1$
      }

      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
         // The menu says "front" while the helper is named BringToTop, so search for BringToTop
         // when tracing this behavior.
         WebHMIActions.BringToTop();
      }
   }
}
