/*
 * Exposes a menu action that groups controls by delegating to WebHMIActions.GroupControls. The
 * constructor describes the entry under the "Alignment_Grouping_" path with its label, tooltip and
 * icon.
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

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Group
{
   [Export(typeof(IMenuAction))]
   class GroupControlsAction : HMIAction
   {
      /// <summary>
      /// The container calls this constructor through System.Composition and supplies the mode
      /// provider and document manager, which go straight to HMIAction.
      /// </summary>
      [ImportingConstructorAttribute]
      public GroupControlsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
          : base(modeProvider, documentManager)
      {
         DisplayName = Resources._Group;
         Path = "Alignment_Grouping_";
         Position = 0.1;
         ToolTip = Resources.GroupControls;
         Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/WebHMI/UI/Resources/Icons/Group_32.png")); //$NON-NLS-1$
      }

      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
         // All grouping work lives in the static helper. This override only triggers it.
         WebHMIActions.GroupControls();
      }
   }
}
