/*
 * Defines the top-alignment menu command: the composition container discovers it through the
 * IMenuAction export and fills the importing constructor's parameters, the constructor sets
 * display name, path, position, icon and tooltip, and OnExecute passes each invocation to
 * Align.AlignTop.
 */
namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Align
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.HMI.IDE.Actions;
    using Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Align;
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.MainMenu;
    using System;
    using System.Composition;

    [Export(typeof(IMenuAction))]
    internal class AlignTopAction : HmiAction
    {
        #region Constructors

        [ImportingConstructor]
        public AlignTopAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
        : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources._Top;
            this.Path = "Edit.Align";
            // Position 0.3 lies between right at 0.2 and bottom at 0.4 among the actions on the
            // Edit.Align path.
            this.Position = 0.3;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("/Images/AlignTop.png", UriKind.Relative));
            this.ToolTip = Resources.AlignTop;
        }

        #endregion

        #region Methods

        protected override void OnExecute(object obj)
        {
            Align.AlignTop();
        }
        #endregion
    }
}
