/*
 * Adds a Middle entry under the canvas Align path. Composition creates it and passes in the mode
 * provider and document manager, the constructor sets how it is shown, and running it calls
 * Align.AlignMiddle.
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
    class AlignMiddleAction : HMIAction
    {
        [ImportingConstructor]
        public AlignMiddleAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            base.DisplayName = Resources._Middle;
            this.Path = "9_Canvas/Align";
            // 0.6 is the largest Position of the four align entries, above Left 0.1, Right 0.2 and
            // Top 0.3.
            this.Position = 0.6;
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Actions/images/AlignMiddle_16x.png"));
            this.ToolTip = Resources.AlignMiddle;
        }
        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.Actions.Align.AlignMiddle();
        }
    }
}
