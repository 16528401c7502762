/*
 * Adds a Left entry to the canvas Align menu. The class is exported to composition as a menu
 * action, its constructor sets the label, path, position, icon and tooltip, and running it calls
 * the static Align.AlignLeft.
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
    class AlignLeftAction : HMIAction
    {
        [ImportingConstructor]
        public AlignLeftAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            base.DisplayName = Resources._Left;
            this.Path = "9_Canvas/Align";
            // 0.1 puts Left first among the entries under this path: Right is 0.2, Top 0.3 and
            // Middle 0.6.
            this.Position = 0.1;
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Actions/images/AlignLeft_16x.png"));
            this.ToolTip = Resources.AlignLeft;
        }
        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.Actions.Align.AlignLeft();
        }
    }
}
