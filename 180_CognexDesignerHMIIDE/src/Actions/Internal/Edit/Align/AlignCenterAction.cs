/*
 * Defines the center-alignment menu command: the composition container discovers it through the
 * IMenuAction export and fills the importing constructor's parameters, the constructor sets
 * display name, path, position, icon and tooltip, and OnExecute forwards each invocation to
 * Align.AlignCenter.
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
    internal class AlignCenterAction : HmiAction
    {
        #region Constructors

        [ImportingConstructor]
        public AlignCenterAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
        : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources._Center;
            this.Path = "Edit.Align";
            // Position 0.5 falls between bottom at 0.4 and middle at 0.6 among the actions that
            // share the Edit.Align path.
            this.Position = 0.5;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("/Images/AlignCenter.png", UriKind.Relative));
            this.ToolTip = Resources.AlignCenter;
        }

        #endregion

        #region Methods

        protected override void OnExecute(object obj)
        {
            Align.AlignCenter();
        }
        #endregion
    }
}
