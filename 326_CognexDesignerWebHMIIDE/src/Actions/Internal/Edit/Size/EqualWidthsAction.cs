/*
 * Exposes a sizing menu action that equalizes the widths of selected controls through
 * Sizing.WidthsEqual. The constructor registers its label, tooltip, icon and position 0.3 beside
 * the other size actions.
 */
using System;
using System.Windows.Media;
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Size
{
   [Export(typeof(IMenuAction))]
   class EqualWidthsAction : HMIAction
   {
      [ImportingConstructorAttribute]
      public EqualWidthsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
          : base(modeProvider, documentManager)
      {
         DisplayName = Resources.Equal_Widths;
         Path = "Alignment_Controls_\\Size_";
         Position = 0.3;
         ToolTip = Resources.EqualWidths;
         // This is the only action here that explicitly casts the loaded image to WPF's
         // ImageSource. That is why System.Windows.Media is imported.
         Image = (ImageSource)AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/WebHMI/UI/Resources/Icons/Equal_Widths_32.png")); //$NON-NLS-1$
      }


      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
         // The width change is carried out by the static Sizing helper.
         Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Size.Sizing.WidthsEqual();
      }
   }
}
