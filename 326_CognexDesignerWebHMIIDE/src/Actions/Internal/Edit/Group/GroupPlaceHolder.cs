/*
 * Declares a menu entry that reuses the group label and tooltip but does nothing when executed. It
 * sits on the shorter "Alignment_" path at position 3.5 instead.
 */
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Group
{
   [Export(typeof(IMenuAction))]
   class GroupPlaceHolder : HMIAction
   {
      [ImportingConstructorAttribute]
      public GroupPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
          : base(modeProvider, documentManager)
      {
         DisplayName = Resources._Group;
         Path = "Alignment_";
         Position = 3.5;
         // This is the only group action here that sets ActionType to MenuItem. It also sets no
         // image.
         ActionType = ActionType.MenuItem;
         // It uses the same tooltip resource as GroupControlsAction, so both entries show
         // identical hover text.
         ToolTip = Resources.GroupControls;
      }

      ////////////////////////////////////////////////////////////
      protected override void ExecuteAction()
      {
      }
   }
}
