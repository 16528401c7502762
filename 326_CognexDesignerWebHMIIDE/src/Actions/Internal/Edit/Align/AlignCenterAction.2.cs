/*
 * Adds the Center entry beneath the Edit|Align parent item. The composition container builds it
 * through the importing constructor, and each execution hands off to the shared AlignCenter
 * routine without looking at its argument.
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
    /// <summary>
    /// The IMenuAction export lets the host collect this class together with the other Edit menu
    /// actions without a direct reference.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class AlignCenterAction : HMIAction
    {
        [ImportingConstructor]
        public AlignCenterAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Center;
            Path = "Edit|Align|Center";
            Position = 0.5;
            ToolTip = Resources.AlignCenter;
            // The icon is read from the themes assembly through a WPF pack URI when the action is
            // constructed.
            Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/38-CenterInFormHorizontally_8502_exp.png"));
        }
        protected override void OnExecute(object obj)
        {
            Actions.Align.AlignCenter();
        }
    }
}
