/*
 * Exposes a sizing menu action that makes selected controls the same height through
 * Sizing.HeightsEqual. The constructor registers its label, tooltip, icon and a nested menu path.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Size
{
   [Export(typeof(IMenuAction))]
   class EqualHeightsAction : HMIAction
   {
      /// <summary>
      /// This uses the short ImportingConstructor form of the same attribute the other actions
      /// spell as ImportingConstructorAttribute.
      /// </summary>
      [ImportingConstructor]
      public EqualHeightsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
          : base(modeProvider, documentManager)
      {
         DisplayName = Resources.Equal_Heights;
         // The C# escape "\\" puts one backslash in the string, so the runtime path is
         // Alignment_Controls_\Size_, two segments separated by a backslash.
         Path = "Alignment_Controls_\\Size_";
         Position = 0.2;
         ToolTip = Resources.EqualHeights;
         Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/WebHMI/UI/Resources/Icons/Equal_Heights_32.png")); //$NON-NLS-1$
      }

      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
         // Sizing is in this class's own namespace. The full qualification only spells it out
         // explicitly.
         Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Size.Sizing.HeightsEqual();
      }
   }
}
