/*
 * Defines the right-alignment menu command: the composition container finds it through its
 * IMenuAction export and provides the importing constructor's arguments, the constructor sets its
 * menu text, path, position, tooltip and icon, and OnExecute forwards each invocation to
 * Align.AlignRight.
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
    internal class AlignRightAction : HmiAction
    {
        #region Constructors

        [ImportingConstructor]
        public AlignRightAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
        : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources._Right;
            this.Path = "Edit.Align";
            // Position 0.2 lies between left at 0.1 and top at 0.3 among the actions that share
            // the Edit.Align path.
            this.Position = 0.2;
            this.ToolTip = Resources.AlignRight;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("/Images/AlignRight.png", UriKind.Relative));
        }

        #endregion

        #region Methods

        protected override void OnExecute(object obj)
        {
            Align.AlignRight();
        }
        #endregion
    }
}
