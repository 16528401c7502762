/*
 * Adds the Right entry beneath the Edit|Align parent item. The composition container builds it
 * with both services, and each execution forwards to the shared AlignRight routine without using
 * its argument.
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
    internal class AlignRightAction : HMIAction
    {
        [ImportingConstructor]
        public AlignRightAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Right;
            Path = "Edit|Align|Right";
            // 0.2 places it right after Left's 0.1 among the Align actions.
            Position = 0.2;
            ToolTip = Resources.AlignRight;
            Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/66-align_right_on_16x16.png"));
        }
        protected override void OnExecute(object obj)
        {
            // Execution goes through the shared routine, so the alignment behaviour itself lives
            // there.
            Actions.Align.AlignRight();
        }
    }
}
