/*
 * Exposes a sizing menu action that makes selected controls the same size by calling
 * Sizing.SizesEqual. The constructor sets its label, tooltip, icon and position under the size
 * path.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Size
{
   [Export(typeof(IMenuAction))]
   class EqualSizesAction : HMIAction
   {
      [ImportingConstructorAttribute]
      public EqualSizesAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
          : base(modeProvider, documentManager)
      {
         DisplayName = Resources.Equal_Sizes;
         // The same escaped path as the heights and widths actions yields one backslash between
         // the two segments.
         Path = "Alignment_Controls_\\Size_";
         Position = 0.1;
         ToolTip = Resources.EqualSizes;
         Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/WebHMI/UI/Resources/Icons/Equal_Sizes_32.png"));   //$NON-NLS-1$
      }

      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
         // The resize logic is in the static Sizing class. This override only invokes it.
         Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Size.Sizing.SizesEqual();
      }
   }
}
