/*
 * Adds an Equal Vertical spacing entry under Layout/Spacing. MEF creates it through the importing
 * constructor, which sets its text, icon, tooltip, position and path. Executing it calls
 * Actions.Spacing.VerticalSpacingEqual and ignores its argument.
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
    internal class EqualVerticalSpacingAction : HmiAction
#pragma warning restore CA1812
    {
        [ImportingConstructor]
        public EqualVerticalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.Equal_Vertical;
            // The pack URI names an icon embedded in the HMI IDE assembly, in the Spacing action
            // folder.
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Actions/Internal/Edit/Spacing/EqualVerticalSpacing.ico"));
            base.ToolTip = Properties.Resources.EqualVerticalSpacing;
            base.Position = 0.2;
            base.Path = "Layout/Spacing";
        }
        protected override void OnExecute(object obj)
        {
            Actions.Spacing.VerticalSpacingEqual();
        }
    }
}
