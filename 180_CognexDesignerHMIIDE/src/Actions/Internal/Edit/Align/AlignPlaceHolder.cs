/*
 * Defines the Align entry on the Edit.Edit2 path; like the other actions it is exported as
 * IMenuAction and built by the container, but it has no icon and is marked as ActionType.MenuItem.
 */
namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Align
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.HMI.IDE.Actions;
    using Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Align;
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.MainMenu;
    using System.Composition;

    [Export(typeof(IMenuAction))]
    internal class AlignPlaceHolder : HmiAction
    {
        #region Constructors

        [ImportingConstructor]
        public AlignPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources._Align;
            this.Path = "Edit.Edit2";
            // Position 3.1 is lower than the 3.4 used by the Group entry on the same Edit.Edit2
            // path.
            this.Position = 3.1;
            this.ActionType = ActionType.MenuItem;
            this.ToolTip = Resources.Align;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Empty body: running this entry does nothing, so it contributes only its name, path,
        /// position and tooltip.
        /// </summary>
        protected override void OnExecute(object obj)
        {
        }
        #endregion
    }
}
