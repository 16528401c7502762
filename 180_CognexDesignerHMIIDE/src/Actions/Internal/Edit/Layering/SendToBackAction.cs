/*
 * Adds a Send to Back entry under Layout/Layering. MEF builds it through the importing
 * constructor, which sets its text, icon, path and position. Executing it calls
 * Actions.Layering.SendToBack and ignores the argument.
 */
using System;
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Layering
{
    [Export(typeof(IMenuAction))]
#pragma warning disable CA1812 // This class is being instantiated via MEF.
    internal class SendToBackAction : HmiAction
#pragma warning restore CA1812
    {
        [ImportingConstructor]
        public SendToBackAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.SendToBa_ck;
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Layering/SendToBack.ico"));
            base.Path = "Layout/Layering";
            // 0.2 follows the 0.1 that BringToFrontAction uses under the same Path.
            base.Position = 0.2;
            base.ToolTip = Properties.Resources.SendToBack;
        }
        protected override void OnExecute(object obj)
        {
            Actions.Layering.SendToBack();
        }
    }
}
