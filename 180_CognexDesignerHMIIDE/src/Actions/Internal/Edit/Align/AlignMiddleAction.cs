/*
 * Defines the middle-alignment menu command: the composition container discovers it through the
 * IMenuAction export and supplies the importing constructor's arguments, the constructor sets
 * display name, path, position, icon and tooltip, and OnExecute passes each invocation to
 * Align.AlignMiddle.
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
    internal class AlignMiddleAction : HmiAction
    {
        #region Constructors

        [ImportingConstructor]
        public AlignMiddleAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
        : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources._Middle;
            this.Path = "Edit.Align";
            // Position 0.6 is the largest value among the Edit.Align actions, coming after center
            // at 0.5.
            this.Position = 0.6;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("/Images/AlignMiddle.png", UriKind.Relative));
            this.ToolTip = Resources.AlignMiddle;
        }

        #endregion

        #region Methods

        protected override void OnExecute(object obj)
        {
            Align.AlignMiddle();
        }
        #endregion
    }
}
