/*
 * Registers an Edit-menu action whose execution forwards to the static Align.AlignBottom routine.
 * The constructor sets only the label, tooltip, menu path, position and icon that the HMIAction
 * base holds.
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

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Align
{
   /// <summary>
   /// The System.Composition export makes this class discoverable as an IMenuAction when the
   /// container gathers menu actions.
   /// </summary>
   [Export(typeof(IMenuAction))]
   class AlignBottomAction : HMIAction
   {
      [ImportingConstructorAttribute]
      public AlignBottomAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
          : base(modeProvider, documentManager)
      {
         DisplayName = Resources._Bottom;
         Path = "Alignment_Align_";
         Position = 0.4;
         ToolTip = Resources.AlignBottom;
         Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/WebHMI/UI/Resources/Icons/Align_Bottom_32.png")); //$NON-NLS-1$
      }

      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
         // The name is fully qualified because this class sits in a namespace ending in Align. A
         // bare Align here would bind to that namespace, not the class.
         Cognex.Designer.WebHMI.IDE.Actions.Align.AlignBottom();
      }
   }
}
