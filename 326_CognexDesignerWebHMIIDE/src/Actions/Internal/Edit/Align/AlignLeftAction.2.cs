/*
 * Adds the Left entry beneath Edit|Align, built by the composition container from the two injected
 * services. Each run calls the shared AlignLeft routine and ignores the command argument.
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
    internal class AlignLeftAction : HMIAction
    {
        /// <summary>
        /// The container supplies the mode provider and the document manager, and both go straight
        /// to the base class.
        /// </summary>
        [ImportingConstructor]
        public AlignLeftAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Left;
            Path = "Edit|Align|Left";
            ToolTip = Resources.AlignLeft;
            // 0.1 is the smallest Position among the Align actions in this document.
            Position = 0.1;
            Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/42-align_left_on_16x16.png"));
        }
        protected override void OnExecute(object obj)
        {
            Actions.Align.AlignLeft();
        }
    }
}
