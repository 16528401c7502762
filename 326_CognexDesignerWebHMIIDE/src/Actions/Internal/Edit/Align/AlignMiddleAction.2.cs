/*
 * Adds the Middle entry beneath the Edit|Align parent item. The composition container constructs
 * it with both services, and each execution calls the shared AlignMiddle routine while ignoring
 * the command argument.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using System;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Align
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IMenuAction))]
    internal class AlignMiddleAction : HMIAction
    {
        [ImportingConstructor]
        public AlignMiddleAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Middle;
            Path = "Edit|Align|Middle";
            // 0.6 is the largest Position among the Align actions here, directly after Center's
            // 0.5.
            Position = 0.6;
            ToolTip = Resources.AlignMiddle;
            Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/92-CenterInFormVertically_8503_exp.png"));
        }
        protected override void OnExecute(object obj)
        {
            // Only the routine name differs from the sibling Align actions.
            Actions.Align.AlignMiddle();
        }
    }
}
