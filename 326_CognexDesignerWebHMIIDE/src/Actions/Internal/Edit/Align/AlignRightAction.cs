/*
 * Adds a Right entry under the canvas Align path. The constructor fills in the label, position,
 * icon and tooltip from resources, and running it calls the static Align.AlignRight.
 */
using System;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Align
{
    [Export(typeof(IMenuAction))]
    class AlignRightAction:HMIAction
    {
        [ImportingConstructor]
        public AlignRightAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            base.DisplayName = Resources._Right;
            this.Path = "9_Canvas/Align";
            this.Position = 0.2;
            // The pack URI points to a 16x16 image built into the application assembly.
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Actions/images/AlignRight_16x.png"));
            this.ToolTip = Resources.AlignRight;

        }
        protected override void ExecuteAction()
        {
           Cognex.Designer.WebHMI.IDE.Actions.Align.AlignRight();
        }

    }
}
