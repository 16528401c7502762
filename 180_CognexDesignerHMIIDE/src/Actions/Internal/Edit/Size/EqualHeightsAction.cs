/*
 * Adds an Equal Heights entry under Layout/Size. MEF builds it through the importing constructor,
 * which sets its text, icon, path and position. Executing it calls Sizing.HeightsEqual with no
 * argument.
 */
using System;
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Size
{
    [Export(typeof(IMenuAction))]
    internal class EqualHeightsAction : HmiAction
    {
        [ImportingConstructor]
        public EqualHeightsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.Equal_Heights;
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Actions/Internal/Edit/Size/EqualHeights.ico"));
            base.Path = "Layout/Size";
            // 0.2 sits against the 0.1 of EqualSizesAction under the same Path.
            base.Position = 0.2;
            base.ToolTip = Properties.Resources.EqualHeights;
        }
        protected override void OnExecute(object obj)
        {
            Sizing.HeightsEqual();
        }
    }
}
