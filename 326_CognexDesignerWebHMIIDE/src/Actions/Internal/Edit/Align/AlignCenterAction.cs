/*
 * Registers an Edit-menu action that centers the selection by calling Align.AlignCenter. Its
 * constructor supplies the display text, tooltip, menu path, position and icon to the HMIAction
 * base.
 */
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Align
{
   [Export(typeof(IMenuAction))]
   class AlignCenterAction : HMIAction
   {
      [ImportingConstructorAttribute]
      public AlignCenterAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
          : base(modeProvider, documentManager)
      {
         DisplayName = Resources._Center;
         Path = "Alignment_Align_";
         // This action shares the "Alignment_Align_" path with AlignBottomAction, which uses 0.4,
         // so 0.5 keeps the two entries distinct.
         Position = 0.5;
         ToolTip = Resources.AlignCenter;
         Image = AssemblyResourceLoader.GetImage(new System.Uri("pack://application:,,,/WebHMI/UI/Resources/Icons/Align_Center_32.png")); //$NON-NLS-1$
      }

      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
         // The full qualification avoids the enclosing ...Edit.Align namespace capturing the
         // simple name Align.
         Cognex.Designer.WebHMI.IDE.Actions.Align.AlignCenter();
      }
   }
}
