/*
 * Adds the Ungroup entry under Edit|Group, the counterpart of the Group action. The composition
 * container builds it with the two injected services, and each execution calls
 * WebHMIActions.UngroupControls and ignores its argument.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using System;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Group
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IMenuAction))] 
    internal class UngroupControlsAction : HMIAction
    {
        [ImportingConstructor]
        public UngroupControlsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            // U_ngroup is the resource name used as the display text, kept as it stands.
            DisplayName = Resources.U_ngroup;
            Path = "Edit|Group|Ungroup";
            ToolTip = Resources.UngroupControls;
            // 0.2 places it after Group's 0.1 under Edit|Group.
            Position = 0.2;
            Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/Ungroup.png"));
        }
        protected override void OnExecute(object obj)
        {
            WebHMIActions.UngroupControls();
        }
    }
}
