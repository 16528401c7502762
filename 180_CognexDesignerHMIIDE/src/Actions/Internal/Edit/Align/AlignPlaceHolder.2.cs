using System.Composition;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Align
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// This is a place holder for disabling the align actions in IDE.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class AlignPlaceHolder : HmiAction
    {
        /// <summary>
        /// Separator-type entry under Edit/Align that never runs a command.
        /// </summary>
        [ImportingConstructor]
        public AlignPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            ActionType = ActionType.MenuItem;
            DisplayName = Resources._Align;
            Path = "Edit/Align";
            ToolTip = Resources.Align;
            // 3.1 sorts above every real alignment command (0.1 to 0.6) and below the group
            // placeholder at 3.4.
            Position = 3.1;
        }

        /// <summary>
        /// Empty on purpose, since this placeholder only occupies a menu slot.
        /// </summary>
        protected override void OnExecute(object obj)
        {
        }

    }
}
