/*
 * Adds an Equal Horizontal spacing entry under Layout/Spacing. MEF builds it through the importing
 * constructor, which sets its text, icon, tooltip, position and path. Executing it calls
 * Actions.Spacing.HorizontalSpacingEqual and ignores the passed argument.
 */
using System;
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Spacing
{
    [Export(typeof(IMenuAction))]
#pragma warning disable CA1812 // This class is being instantiated via MEF.
    internal class EqualHorizontalSpacingAction : HmiAction
#pragma warning restore CA1812
    {
        [ImportingConstructor]
        public EqualHorizontalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.Equal_Horizontal;
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Actions/Internal/Edit/Spacing/EqualHorizontalSpacing.ico"));
            base.ToolTip = Properties.Resources.EqualHorizontalSpacing;
            // On Layout/Spacing the positions run 0.1 for this action, 0.2 for equal vertical, 0.3
            // for remove horizontal and 0.4 for remove vertical.
            base.Position = 0.1;
            base.Path = "Layout/Spacing";
        }
        protected override void OnExecute(object obj)
        {
            Actions.Spacing.HorizontalSpacingEqual();
        }
    }
}
