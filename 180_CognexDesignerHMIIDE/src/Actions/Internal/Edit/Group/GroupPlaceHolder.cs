/*
 * Defines the Group entry on the Edit.Edit2 path, exported as IMenuAction and built by the
 * container like the other actions, carrying a display name, path, position and the
 * ActionType.MenuItem marking but no icon.
 */
namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Group
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.HMI.IDE.Actions;
    using Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Group;
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.MainMenu;
    using System.Composition;

    [Export(typeof(IMenuAction))]
    internal class GroupPlaceHolder : HmiAction
    {
        #region Constructors

        [ImportingConstructor]
        public GroupPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources.Group;
            this.Path = "Edit.Edit2";
            // Position 3.4 places this entry above the Align entry's 3.1 on the same path.
            this.Position = 3.4;
            this.ActionType = ActionType.MenuItem;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Empty body: invoking this entry has no effect.
        /// </summary>
        protected override void OnExecute(object obj)
        {
        }
        
        #endregion
    }
}
