/*
 * Defines three exported layering menu actions: two that forward to Actions.Layering.BringToFront
 * and Actions.Layering.SendToBack, and a placeholder with the path Layering whose execution does
 * nothing. MEF composes each one through its importing constructor, which only assigns the display
 * name, icon, tooltip, path and position. The command parameter passed to OnExecute is never used.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Layering
{
    [Export(typeof(IMenuAction))]
    internal class BringToFrontAction : HmiAction
    {
        [ImportingConstructor]
        public BringToFrontAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            // DisplayName and ToolTip read different resource entries, BringToFro_nt and
            // BringToFront, so the menu label and the hover text can differ.
            this.DisplayName = Resources.BringToFro_nt;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI;v1.0.0.0;Component/Resources/Actions/BringToFront.png", UriKind.RelativeOrAbsolute));
            this.ToolTip = Resources.BringToFront;
            this.Path = "Bring To Front";
            this.Position = 0.1;
        }

        protected override void OnExecute(object obj)
        {
            Actions.Layering.BringToFront();
        }
    }

    /// <summary>
    /// Has a display name, path and position but no image or tooltip, and its ActionType is set to
    /// MenuItem, unlike the two layering commands here.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class LayeringPlaceHolder : HmiAction
    {
        [ImportingConstructor]
        public LayeringPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources.Layering;
            this.ActionType = ActionType.MenuItem;
            this.Path = "Layering";
            // 3.5 puts it alongside the Size placeholder at 3.2 and the Spacing placeholder at
            // 3.3, while the layering commands use 0.1 and 0.2.
            this.Position = 3.5;
        }

        protected override void OnExecute(object obj)
        {
            // Nothing to do
        }
    }

    [Export(typeof(IMenuAction))]
    internal class SendToBackAction : HmiAction
    {
        [ImportingConstructor]
        public SendToBackAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources.SendToBa_ck;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI;v1.0.0.0;Component/Resources/Actions/SendToBack.png", UriKind.RelativeOrAbsolute));
            this.ToolTip = Resources.SendToBack;
            this.Path = "Send To Back";
            this.Position = 0.2;
        }

        protected override void OnExecute(object obj)
        {
            // The obj argument is dropped, and Actions.Layering.SendToBack takes no arguments.
            Actions.Layering.SendToBack();
        }
    }
}
