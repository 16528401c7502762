/*
 * Defines the bottom-alignment menu command: the composition container finds it through its
 * IMenuAction export and supplies the importing constructor's arguments, the constructor sets its
 * menu text, path, position, icon and tooltip, and OnExecute passes each invocation to
 * Align.AlignBottom.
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
    internal class AlignBottomAction : HmiAction
    {
        #region Constructors

        [ImportingConstructor]
        public AlignBottomAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
        : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources._Bottom;
            this.Path = "Edit.Align";
            // Position 0.4 sits between top at 0.3 and center at 0.5 among the actions on the
            // Edit.Align path.
            this.Position = 0.4;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("/Images/AlignBottom.png", UriKind.Relative));
            this.ToolTip = Resources.AlignBottom;
        }

        #endregion

        #region Methods

        protected override void OnExecute(object obj)
        {
            Align.AlignBottom();
        }
        #endregion
    }
}
