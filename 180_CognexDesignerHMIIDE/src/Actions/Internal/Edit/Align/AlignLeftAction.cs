/*
 * Defines the left-alignment menu command: the composition container picks it up through its
 * IMenuAction export and supplies the constructor's arguments, the constructor sets its text,
 * path, position, tooltip and icon, and OnExecute forwards to Align.AlignLeft.
 */
namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Align
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.HMI.IDE.Actions;
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.MainMenu;
    using System;
    using System.Composition;

    [Export(typeof(IMenuAction))]
    internal class AlignLeftAction : HmiAction
    {
        #region Constructors

        [ImportingConstructor]
        public AlignLeftAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources._Left;
            this.Path = "Edit.Align";
            // Position 0.1 is the smallest value among the actions on the Edit.Align path.
            this.Position = 0.1;
            this.ToolTip = Resources.AlignLeft;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("/Images/AlignLeft.png", UriKind.Relative));
        }

        #endregion

        #region Methods

        protected override void OnExecute(object obj)
        {
            Align.AlignLeft();
        }
        #endregion
    }
}
