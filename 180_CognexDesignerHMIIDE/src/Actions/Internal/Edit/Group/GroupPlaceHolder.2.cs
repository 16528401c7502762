using System.Composition;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Group
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// This is a place holder for disabling the group action in IDE.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class GroupPlaceHolder : HmiAction
    {
        /// <summary>
        /// Registers a separator-type entry under Edit/Align that never does anything; Position 3.4
        /// places it after the alignment placeholder at 3.1.
        /// </summary>
        [ImportingConstructor]
        public GroupPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
             ActionType = ActionType.MenuItem;

             DisplayName = Resources.Group;
             Path = "Edit/Align"; 
             Position = 3.4;
        }
        /// <summary>
        /// Left empty because this entry only shows in the menu and performs no command.
        /// </summary>
        protected override void OnExecute(object obj)
        {
        }
    }
}
