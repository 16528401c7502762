/*
 * Adds a Top entry under the canvas Align path. It is exported as an IMenuAction so composition
 * finds it, takes its two services through the base constructor, and running it calls
 * Align.AlignTop.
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
    class AlignTopAction : HMIAction
    {
        [ImportingConstructor]
        public AlignTopAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            base.DisplayName = Resources._Top;
            this.Path = "9_Canvas/Align";
            // 0.3 places Top after Left 0.1 and Right 0.2 and before Middle 0.6.
            this.Position = 0.3;
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Actions/images/AlignTop_16x.png"));
            this.ToolTip = Resources.AlignTop;
            }
        protected override void ExecuteAction()
        {
            Cognex.Designer.WebHMI.IDE.Actions.Align.AlignTop();
        }
    }
}
