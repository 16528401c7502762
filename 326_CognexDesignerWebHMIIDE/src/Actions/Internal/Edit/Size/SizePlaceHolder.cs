/*
 * Declares a "Size" entry of ActionType MenuItem whose ExecuteAction does nothing. It carries a
 * label but no tooltip or image.
 */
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
   class SizePlaceHolder : HMIAction
   {
      [ImportingConstructorAttribute]
      public SizePlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
          : base(modeProvider, documentManager)
      {
         DisplayName = Resources.Si_ze;
         // The size actions use "Alignment_Controls_\Size_", which extends this entry's
         // "Alignment_Controls_" path by one segment.
         Path = "Alignment_Controls_";
         Position = 3.2;
         // Like GroupPlaceHolder, this entry sets ActionType to MenuItem, which the size actions
         // themselves leave unset.
         ActionType = ActionType.MenuItem;
      }

      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
      }
   }
}
