/*
 * Adds Equal Sizes under the Edit|Size entry, and running it calls Sizing.SizesEqual. It is
 * exported for the composition container, and HMIAction ties its visibility to a
 * WebUIDocumentEditor being current. Execution additionally needs Program mode.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Size
{
    [Export(typeof(IMenuAction))]
    internal class EqualSizesAction : HMIAction
    {
        [ImportingConstructor]
        public EqualSizesAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.Equal_Sizes;
            Path = "Edit|Size|Equal Sizes";
            // 0.1 puts it before Equal Heights at 0.2 and Equal Widths at 0.3.
            Position = 0.1;
            ToolTip = Prop.Resources.EqualSizes;
            Image = AssemblyResourceLoader.GetImage(new Uri(@"pack://application:,,,/Cognex.Designer.Themes;component/Images/Equal_Sizes.png"));
        }

        protected override void OnExecute(object obj)
        {
            Sizing.SizesEqual();
        }
    }
}
